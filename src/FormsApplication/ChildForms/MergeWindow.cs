/*
 * Shows every image of the current list as a checkable grid row with a thumbnail, and writes the
 * checked images, in grid order, into a new ZIP file. The constructor fills the rows and starts a
 * thread that replaces the placeholder bitmaps with thumbnails. The up and down buttons and drag
 * and drop reorder rows by swapping the cell values of two rows. Saving runs on a BackgroundWorker
 * that maps checked rows back to indices in imgList, streams each image into a DotNetZip archive
 * and reports progress through Invoke. Two shared flags stop the thumbnail loop and the save loop,
 * and a third holds the save loop while the cancel prompt is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using Ionic.Zip;
using FormsApplication.Properties;
using SharpCompress.Common;

namespace FormsApplication.ChildForms
{
	public partial class MergeWindow : Form
	{
		/// <summary>
		/// Source list shown in the grid; each row's path is matched back to imgList.Files by
		/// string to recover that row's original index.
		/// </summary>
		ImgList imgList;
		MainForm mf;
		/// <summary>
		/// Supplies the image bytes for each checked entry while saving.
		/// </summary>
		ImageStreamSource imageStreamSource = new ImageStreamSource();

		Thread? thumThread;
		BackgroundWorker? bgWorker;
		/// <summary>
		/// Set by ButtonExecute_Click and FormClosing; GetThumbnail checks it only between images,
		/// so the thread can finish its current image after the flag is set.
		/// </summary>
		bool thumThreadCancel;
		/// <summary>
		/// Read by CreateZip before each entry; once it is true the save returns Cancel.
		/// </summary>
		bool createBgCancel;
		/// <summary>
		/// True while the cancel prompt is on screen; CreateZip sleeps in 200 ms steps until it
		/// clears, so no entry is added before the user answers.
		/// </summary>
		bool threadPending = false;

		/// <summary>
		/// Row picked up for drag and drop and the row under the pointer; -1 means none.
		/// </summary>
		int rowFrom = -1;
		int rowTo = -1;
		/// <summary>
		/// Used only for its available physical memory figure, which decides when CreateZip
		/// flushes.
		/// </summary>
		ComputerInfo info = new();

		public MergeWindow()
		{
			InitializeComponent();
		}

		public MergeWindow(ImgList imgList_, MainForm mf_)
		{
			InitializeComponent();
			Text = Resources.MENU_CREATE_ZIP;
			buttonExecute.Text = Resources.STR_BUTTON_SAVE;
			imgList = imgList_;
			mf = mf_;

			Target.Width = 50;
			FilePath.Width = 250;
			ColumnThumb.Width = 160;
			progressBar.Visible = false;

			// Rows get a 16:9 thumbnail box: a 160 px column gives 160 * 9 / 16.0 = 90 px rows.
			dGridView.RowTemplate.Height = (int)(ColumnThumb.Width * 9 / 16.0);
			// One blank bitmap is shared by every row as a placeholder until GetThumbnail sets
			// that row's own thumbnail.
			Bitmap bm = new(ColumnThumb.Width, dGridView.RowTemplate.Height);

			foreach (string file in imgList.Files)
			{
				int index = dGridView.Rows.Count;
				dGridView.Rows.Add();
				// Every row starts checked, so the label first reads n / n.
				dGridView.Rows[index].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value = true;
				dGridView.Rows[index].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value = file;
				dGridView.Rows[index].Cells[2].Value = bm;
			}
			UpdateCount();

			// Thumbnails load off the UI thread, so the dialog opens without waiting for every
			// image to decode. The thread hands each thumbnail to the grid through Invoke, which
			// needs the window's handle, so the handle is made before the thread starts.
			_ = Handle;
			thumThread = new Thread(GetThumbnail);
			thumThread.Start();
		}

		/// <summary>
		/// Swaps the checkbox, path and thumbnail values of two rows rather than shifting the rows
		/// between them: dropping row 2 on row 5 exchanges rows 2 and 5 and leaves rows 3 and 4 in
		/// place. Both rows are copied into the temporary cells first, so neither is overwritten
		/// before it is read.
		/// </summary>
		private void MoveCell(int from, int to)
		{
			DataGridViewCheckBoxCell[] cbc = { new DataGridViewCheckBoxCell(), new DataGridViewCheckBoxCell() };
			DataGridViewTextBoxCell[] tbc = { new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell() };
			DataGridViewImageCell[] imc = { new DataGridViewImageCell(), new DataGridViewImageCell() };

			cbc[0].Value = dGridView.Rows[from].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value;
			tbc[0].Value = dGridView.Rows[from].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value;
			imc[0].Value = dGridView.Rows[from].Cells[2].Value;
			cbc[1].Value = dGridView.Rows[to].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value;
			tbc[1].Value = dGridView.Rows[to].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value;
			imc[1].Value = dGridView.Rows[to].Cells[2].Value;

			dGridView.Rows[from].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value = cbc[1].Value;
			dGridView.Rows[from].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value = tbc[1].Value;
			dGridView.Rows[from].Cells[2].Value = imc[1].Value;

			dGridView.Rows[to].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value = cbc[0].Value;
			dGridView.Rows[to].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value = tbc[0].Value;
			dGridView.Rows[to].Cells[2].Value = imc[0].Value;
		}

		/// <summary>
		/// Counts rows whose checkbox holds true; the cast relies on every row's first cell being
		/// given a bool in the constructor.
		/// </summary>
		private int CheckCount()
        {
			int count = 0;
			for (int i = 0; i < dGridView.Rows.Count; ++i)
            {
				if ((bool)dGridView.Rows[i].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value == true)
                {
					++count;
                }
            }
			return count;
        }

		private void CheckUnCheckAll(bool check)
        {
			for (int i = 0; i < dGridView.Rows.Count; ++i)
			{
				dGridView.Rows[i].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value = check;
			}
        }

		/// <summary>
		/// Shows checked rows over all rows, such as 3 / 5.
		/// </summary>
		private void UpdateCount()
        {
			labelCount.Text = string.Format("{0} / {1}", CheckCount(), dGridView.Rows.Count);
        }

		private delegate void ProgressChange(int index, int total);

		/// <summary>
		/// Runs on the UI thread through Invoke from CreateZip; during a save the count label shows
		/// the 1-based position of the entry being written over the number of checked entries, such
		/// as 1 / 4 for index 0.
		/// </summary>
		private void RefreshProgress(int index, int total)
        {
			labelCount.Text = string.Format("{0} / {1}", (index + 1), total);
			progressBar.Maximum = total;
			progressBar.Value = (index + 1);
			progressBar.Value = index;
			progressBar.Maximum = total - 1;
		}

		/// <summary>
		/// Runs on the worker thread; a target without a .ZIP extension, in any letter case, keeps
		/// the Abort result and goes down the error path in the completion handler.
		/// </summary>
		private void Bg_ArchiveCreate_DoWork(object? sender, DoWorkEventArgs e)
        {
			string tempZipPath = (string)e.Argument!;
			DialogResult result = DialogResult.Abort;

			if (Path.GetExtension(tempZipPath).ToUpper() == ".ZIP")
            {
				result = CreateZip(tempZipPath);
            }

			// Path and result travel together so the completion handler can report or delete the
			// file.
			e.Result = new object[]{ tempZipPath, result };
		}

		/// <summary>
		/// Every result but OK, including Cancel from the user, shows the save error and tries to
		/// delete the partly written file; the dialog then closes in either case.
		/// </summary>
		private void Bg_ArchiveCreate_Completed(object? sender, RunWorkerCompletedEventArgs e)
		{
			string zipPath = (string)((object[])e.Result!)[0];

			if ((DialogResult)((object[])e.Result)[1] == DialogResult.OK)
            {
				MessageBox.Show(string.Format(Resources.MSG_SAVE_ZIPPDF_DONE, zipPath));
			}
            else
            {
				MessageBox.Show(Resources.MSG_ERROR_CANNOT_SAVE_ZIPPDF);

				try
				{
					File.Delete(zipPath);
				}
				catch { }
            }
				
			Close();
		}

		/// <summary>
		/// Runs on thumThread. Loose images are read from disk and ZIP entries are extracted into
		/// memory before decoding.
		/// </summary>
		private void GetThumbnail()
		{
			for (int i = 0; i < imgList.Files.Count; ++i)
			{
				if (thumThreadCancel)
				{
					return;
				}

				using (MemoryStream ms = new MemoryStream())
				{
					switch (imgList.LoadObject)
					{
						case ImgList.LoadObjects.NONE:
						case ImgList.LoadObjects.IMAGE:
						case ImgList.LoadObjects.DIRECTORY:
							using (FileStream fs = File.OpenRead(imgList.Files[i]))
							{
								fs.CopyTo(ms);
							}
							break;
						case ImgList.LoadObjects.ZIP_ARCHIVE:
							imgList.ZipList[i].Extract(ms);
							break;
						case ImgList.LoadObjects.SOLID_ARCHIVE:
							imageStreamSource.GetStream(imgList.Files[i], ImgList.LoadObjects.SOLID_ARCHIVE, imgList.ArcFilePath).WriteTo(ms);
							break;
					}
					// Rewinds so the image is decoded from its first byte.
					ms.Seek(0, SeekOrigin.Begin);

					using (System.Drawing.Image? original = System.Drawing.Image.FromStream(ms))
					{
						bool resized = false;
						System.Drawing.Image thumb = ImageProcess.GetThumbnail(original, new Size(ColumnThumb.Width, dGridView.RowTemplate.Height), ref resized);
						// The grid belongs to the UI thread, so its rows are read and set there; once
						// the dialog is closed there is no grid left and the thread ends.
						try
						{
							Invoke((MethodInvoker)delegate
							{
								// Rows may have been reordered since the thread started, so the row is
								// found by matching its path rather than by position.
								int index = -1;
								for (int j = 0; j < dGridView.RowCount; ++j)
								{
									if ((string)dGridView.Rows[j].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value == imgList.Files[i])
									{
										index = j;
										break;
									}
								}

								if (index >= 0)
								{
									dGridView.Rows[index].Cells[2].Value = thumb;
								}
							});
						}
						catch (InvalidOperationException)
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns the checked rows, top to bottom, into indices into imgList's lists, so the ZIP
		/// follows the grid order. A path not found in imgList.Files is skipped; with duplicate
		/// paths IndexOf returns the first match.
		/// </summary>
		private List<int> CreateEntryList()
        {
			List<int> list = new List<int>();

			for (int i = 0; i < dGridView.Rows.Count; ++i)
			{
				if ((bool)dGridView.Rows[i].Cells[(int)ImgManipulation.TaskMergeColumns.PageEnable].Value == true)
				{
					string path = (string)dGridView.Rows[i].Cells[(int)ImgManipulation.TaskMergeColumns.FileName].Value;
					int index = imgList.Files.IndexOf(path);
					if (index >= 0)
					{
						list.Add(index);
					}
				}
			}
			return list;
		}

        /// <summary>
        /// Builds the archive at filePath with one folder named after the file and adds each
        /// checked image as a stream. Returns Abort when nothing is checked or any read or save
        /// fails, Cancel when the user cancels between entries, and OK otherwise.
        /// </summary>
        private DialogResult CreateZip(string filePath)
        {
            List<int> entryList = CreateEntryList();
            if (entryList.Count == 0)
            {
                return DialogResult.Abort;
            }

            // For C:\out\Book.zip the folder entry is Book/.
            string dir = Path.GetFileNameWithoutExtension(filePath) + "/";

            // Entry names are written with the Shift-JIS code page.
            using ZipFile zip = new ZipFile(filePath, Encoding.GetEncoding("shift-jis"));
            zip.AddEntry(dir, new MemoryStream());

            // Streams added to the archive stay open until Save reads them, so they are collected
            // here and closed after each flush.
            List<MemoryStream> mss = new List<MemoryStream>();

            // Writes everything added so far to disk, then closes and forgets the buffered streams
            // whether or not the write succeeded.
            bool flushZip()
            {
                try
                {
                    zip.Save();
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    foreach (MemoryStream ms in mss)
                    {
                        ms.Close();
                    }
                    mss.Clear();
                }
            }

            for (int i = 0; i < entryList.Count; ++i)
			{
                while (threadPending)
                {
                    Thread.Sleep(200);
                }

                if (createBgCancel)
                {
                    return DialogResult.Cancel;
                }

                // index points into imgList, while i is the position among the checked rows; i
                // gives the five-digit name prefix, so the third checked image, a.jpg, is stored
                // as Book/00002_a.jpg.
                int index = entryList[i];
                MemoryStream ms = new();

                // The progress update is marshalled to the UI thread because this loop runs on the
                // worker.
                Invoke(new ProgressChange(RefreshProgress), i, entryList.Count);

                try
                {
                    switch (imgList.LoadObject)
                    {
                        case ImgList.LoadObjects.NORMAL_ARCHIVE:
                            ms = imageStreamSource.GetStream(imgList.ArcList[index].Key!, ImgList.LoadObjects.NORMAL_ARCHIVE, imgList.ArcFilePath);
                            break;
                        case ImgList.LoadObjects.SOLID_ARCHIVE:
                            ms = imageStreamSource.GetStream(imgList.SolidList[index].Key!, ImgList.LoadObjects.SOLID_ARCHIVE, imgList.ArcFilePath);
                            break;
                        case ImgList.LoadObjects.ZIP_ARCHIVE:
                            ms = imageStreamSource.GetStream(imgList.ZipList[index].FileName, ImgList.LoadObjects.ZIP_ARCHIVE, imgList.ArcFilePath);
                            break;
                        case ImgList.LoadObjects.IMAGE:
                        case ImgList.LoadObjects.DIRECTORY:
                            ms = imageStreamSource.GetStream(imgList.Files[index], ImgList.LoadObjects.IMAGE);
                            break;
                    }
                    mss.Add(ms);
                    // Rewinds so the archive reads the image from its first byte.
                    ms.Seek(0, SeekOrigin.Begin);

					// adding by stream
                    zip.AddEntry(dir + string.Format("{0:D5}_", i) + Path.GetFileName(imgList.Files[index]), ms);
                }
                catch
                {
                    return DialogResult.Abort;
                }

				// The limit is 1024 * 1024 * 100 = 104,857,600 bytes; below it, pending entries
				// are saved so their buffered streams can be released.
				if (info.AvailablePhysicalMemory < 1024 * 1024 * 100)
                {
                    // flush under memory left 100MB
                    if (!flushZip())
                    {
                        return DialogResult.Abort;
					}
                }
            }

			// Skips the final save when a flush inside the loop already wrote every entry.
			if (mss.Count > 0)
			{
                if (!flushZip())
                {
                    return DialogResult.Abort;
                }
            }
			return DialogResult.OK;
		}

		/// <summary>
		/// Moves the selected row up by swapping it with its neighbour. The current cell follows
		/// the swapped row, so repeated clicks keep moving the same image, and the grid scrolls
		/// when that row is out of view.
		/// </summary>
		private void ButtonUp_Click(object sender, EventArgs e)
		{
			int index = dGridView.SelectedRows[0].Index;
			if (index <= 0)
            {
				return;
            }

			MoveCell(index, index - 1);
			dGridView.CurrentCell = dGridView[(int)ImgManipulation.TaskMergeColumns.PageEnable, index - 1];
			if (!dGridView.Rows[index - 1].Displayed)
		    {
				dGridView.FirstDisplayedCell = dGridView[(int)ImgManipulation.TaskMergeColumns.PageEnable, index - 1];
			}
		}

		/// <summary>
		/// Works like ButtonUp_Click in the downward direction; the last row stays put.
		/// </summary>
		private void ButtonDown_Click(object sender, EventArgs e)
		{
			int index = dGridView.SelectedRows[0].Index;
			if (index >= dGridView.Rows.Count - 1)
			{
				return;
			}

			MoveCell(index, index + 1);
			dGridView.CurrentCell = dGridView[(int)ImgManipulation.TaskMergeColumns.PageEnable, index + 1];
		}

		/// <summary>
		/// The same button starts a save or, while the worker is busy, asks whether to cancel it.
		/// </summary>
		private void ButtonExecute_Click(object sender, EventArgs e)
		{
			if (bgWorker is not null && bgWorker.IsBusy)
			{
                threadPending = true;
                if (MessageBox.Show(this, Resources.MSG_CONFIRM_TO_CANCEL, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
                    createBgCancel = true;
				}

                threadPending = false;
				return;
			}

			int count = CheckCount();
			if (count <= 0)
			{
				return;
			}
			// Saving is refused at 1000 or more checked images.
			if (count >= 1000)
			{
				MessageBox.Show(Resources.MSG_ERROR_TOO_MANY_FILES);
				return;
			}

			SaveFileDialog saveFileDialog = new SaveFileDialog()
			{
				Filter = Resources.EXT_FOR_CREATE_ZIP,
				AddExtension = true,
				OverwritePrompt = true,
				FileName = MainForm.Instance.FileList.CurrentDir + ".zip",
			};

			if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			
			// 開いているのがアーカイブの場合、開いているファイルと保存先が同じなら許可しない
			if ((MainForm.Instance.FileList.LoadObject == ImgList.LoadObjects.NORMAL_ARCHIVE ||
				MainForm.Instance.FileList.LoadObject == ImgList.LoadObjects.SOLID_ARCHIVE ||
				MainForm.Instance.FileList.LoadObject == ImgList.LoadObjects.ZIP_ARCHIVE) &&
				Path.GetFullPath(MainForm.Instance.FileList.ArcFilePath) == Path.GetFullPath(saveFileDialog.FileName))
            {
				MessageBox.Show(Resources.MSG_ERR_CANNOT_WRITE_TO_OPENED_FILE);
				return;
            }

			// Cancel thumbnail management
			thumThreadCancel = true;
			createBgCancel = false;
			// The overwrite was already confirmed in the save dialog. An existing file is removed
			// first, and if it cannot be removed the dialog closes without saving.
			try
            {
				File.Delete(saveFileDialog.FileName);
            }
            catch
            {
				MessageBox.Show(Resources.MSG_ERROR_CANNOT_OVERWRITE);
				Close();
				return;
            }

			// The grid and move buttons are disabled so the order CreateEntryList reads cannot
			// change during the save.
			dGridView.Enabled = false;
			panel1.Enabled = false;
			buttonExecute.Text = Resources.STR_BUTTON_CANCEL;

			bgWorker = new BackgroundWorker()
			{
				WorkerSupportsCancellation = true,
				WorkerReportsProgress = true
			};
			bgWorker.DoWork += Bg_ArchiveCreate_DoWork;
			bgWorker.RunWorkerCompleted += Bg_ArchiveCreate_Completed;

			bgWorker.RunWorkerAsync(saveFileDialog.FileName);

			progressBar.Visible = true;
		}

		/// <summary>
		/// Closing is refused while a save runs; otherwise the thumbnail loop is told to stop at
		/// its next image.
		/// </summary>
		private void MergeWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (bgWorker is not null && bgWorker.IsBusy)
            {
				e.Cancel = true;
				return;
            }
			thumThreadCancel = true;
		}

        private void MergeWindow_MouseHover(object sender, EventArgs e)
        {
			dGridView.Focus();
		}

        /// <summary>
        /// Discards the grid's own pending checkbox edit, so the explicit toggle in DGV_CellClick
        /// is the only change to the value, then refreshes the count.
        /// </summary>
        private void DGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
			if (dGridView.IsCurrentCellDirty)
			{
				dGridView.CancelEdit();
				dGridView.RefreshEdit();
				UpdateCount();
			}
		}

        private void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
			if (e.ColumnIndex != (int)ImgManipulation.TaskMergeColumns.PageEnable)
            {
				return;
			}

			// select header cell
			// Toggle Check and Uncheck
			if (e.RowIndex < 0)
			{
				// A header click checks every row unless all are already checked, in which case it
				// unchecks them: with 3 of 5 checked, all 5 become checked.
				CheckUnCheckAll(CheckCount() < dGridView.Rows.Count);
				dGridView.RefreshEdit();
				UpdateCount();
			}
            else
            {
				// select non-header cell such as checkbox
				DataGridViewCell cell = dGridView[e.ColumnIndex, e.RowIndex];
				if (cell is DataGridViewCheckBoxCell)
				{
					cell.Value = !(bool)cell.Value;
					dGridView.RefreshEdit();
					UpdateCount();
				}
			}
			// Save stays disabled while nothing is checked.
			buttonExecute.Enabled = (CheckCount() != 0);
        }

        /// <summary>
        /// A left press on a data row records where a drag would start; header presses are ignored.
        /// </summary>
        private void DGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}

			// under here is for drag and drop sort
			if (e.RowIndex < 0)
			{
				return;
			}
			rowFrom = e.RowIndex;
		}

        private void DGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
			rowFrom = rowTo = -1;
		}

        /// <summary>
        /// Tracks the row under the pointer and scrolls one row when the pointer is within 20 px of
        /// the top or bottom edge.
        /// </summary>
        private void DGV_DragOver(object sender, DragEventArgs e)
        {
			Point pt = dGridView.PointToClient(new Point(e.X, e.Y));
			DataGridView.HitTestInfo hitTestInfo = dGridView.HitTest(pt.X, pt.Y);
			rowTo = hitTestInfo.RowIndex;

			// scroll if mouse left is pressed and location is near border
			if (pt.Y > (dGridView.Height - 20) && dGridView.FirstDisplayedScrollingRowIndex < dGridView.Rows.Count - 1)
			{
				dGridView.FirstDisplayedScrollingRowIndex++;
			}
			else if (pt.Y < 20 && dGridView.FirstDisplayedScrollingRowIndex > 0)
			{
				dGridView.FirstDisplayedScrollingRowIndex--;
			}
			e.Effect = DragDropEffects.Move;
		}

        /// <summary>
        /// Swaps the dragged row with the row under the drop point when both are valid and differ,
        /// then resets both markers.
        /// </summary>
        private void DGV_DragDrop(object sender, DragEventArgs e)
        {
			Point pt = dGridView.PointToClient(new Point(e.X, e.Y));

			DataGridView.HitTestInfo hitTestInfo = dGridView.HitTest(pt.X, pt.Y);
			rowTo = hitTestInfo.RowIndex;

			if (rowFrom >= 0 && rowTo >= 0 && rowFrom != rowTo)
			{
				MoveCell(rowFrom, rowTo);
				dGridView.CurrentCell = dGridView[(int)ImgManipulation.TaskMergeColumns.FileName, rowTo];
			}
			rowFrom = rowTo = -1;
		}

        /// <summary>
        /// Starts the drag only when the pointer moves with the left button held after a press on a
        /// data row.
        /// </summary>
        private void DGV_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
			if (rowFrom < 0)
			{
				return;
			}

			if (e.Button == MouseButtons.Left)
			{
				dGridView.DoDragDrop(rowFrom, DragDropEffects.Move);
			}
		}
    }
}
