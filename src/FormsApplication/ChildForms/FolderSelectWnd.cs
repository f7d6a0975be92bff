/*
 * Shows the drives as a tree that is filled only when a node is opened, and loads the chosen
 * folder or archive in the main window. Load builds the drive nodes, fills the icon list in a
 * fixed order that the node image indexes depend on, then opens the tree down to the main window's
 * current folder. Each node that can hold children starts with an empty placeholder child so it
 * shows an expand glyph. BeforeExpand swaps that placeholder for the real contents through
 * ExpandChild.
 */
using FormsApplication.ProcessingClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FormsApplication.ChildForms
{
	public class FolderSelectWnd : Form
	{
		private IContainer components;

		private TreeView treeV;

		private string shell32dllPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), "Shell32.dll");

		private ImageList imgList = new ImageList();

		public FolderSelectWnd()
		{
			InitializeComponent();
			// The font size is divided by the DPI ratio. At 144 DPI the factor is 96/144 ≈ 0.67,
			// so an 11.25 pt font becomes 7.5 pt.
			using Graphics graphics = Graphics.FromHwnd(Handle);
			float scale = 96f / graphics.DpiX;
			List<Control> list = new List<Control>();
			list.Add(treeV);
			foreach (Control item in list)
			{
				item.Font = new Font(item.Font.Name, item.Font.Size * scale);
			}
			imgList.ColorDepth = ColorDepth.Depth32Bit;
			Text = Properties.Resources.MENU_OPENDIR;
		}

		private void FolderSelectWnd_Load(object sender, EventArgs e)
		{
			InitTree();
			// The order of these calls sets the image indexes. The six Shell32 icons are 0–5, and
			// zip, rar and 7z become 6, 7 and 8, matching the indexes set in InitTree and
			// ExpandChild.
			AddIcon(IconExtractor.Extract(shell32dllPath, 7, false), imgList);
			AddIcon(IconExtractor.Extract(shell32dllPath, 8, false), imgList);
			AddIcon(IconExtractor.Extract(shell32dllPath, 9, false), imgList);
			AddIcon(IconExtractor.Extract(shell32dllPath, 11, false), imgList);
			AddIcon(IconExtractor.Extract(shell32dllPath, 3, false), imgList);
			AddIcon(IconExtractor.Extract(shell32dllPath, 0, false), imgList);
			AddIcon(IconExtractor.GetAssociatedIcon("zip"), imgList);
			AddIcon(IconExtractor.GetAssociatedIcon("rar"), imgList);
			AddIcon(IconExtractor.GetAssociatedIcon("7z"), imgList);
			treeV.ImageList = imgList;
			SelectNode(MainForm.Instance.FileList.CurrentDir);
		}

		private void AddIcon(Icon icon, ImageList imgList)
		{
			imgList.Images.Add(icon);
		}

		private void InitTree()
		{
			DriveInfo[] drives = DriveInfo.GetDrives();
			foreach (DriveInfo driveInfo in drives)
			{
				TreeNode treeNode = new TreeNode(driveInfo.RootDirectory.FullName);
				switch (driveInfo.DriveType)
				{
				case DriveType.Fixed:
					treeNode.SelectedImageIndex = (treeNode.ImageIndex = 0);
					break;
				case DriveType.Removable:
					treeNode.SelectedImageIndex = (treeNode.ImageIndex = 1);
					break;
				case DriveType.Network:
					treeNode.SelectedImageIndex = (treeNode.ImageIndex = 2);
					break;
				case DriveType.CDRom:
					treeNode.SelectedImageIndex = (treeNode.ImageIndex = 3);
					break;
				}
				treeV.Nodes.Add(treeNode);
				// The placeholder child is added so the drive can be expanded before its folders
				// are read.
				treeNode.Nodes.Add(string.Empty);
			}
		}

		private void SelectNode(string fullPath)
		{
			char separator = treeV.PathSeparator.ToCharArray()[0];
			if (fullPath != null && fullPath.Length != 0)
			{
				// Setting SelectedNode makes a node visible, which expands its ancestors. With the
				// handler detached, that expansion does not rebuild child lists while the walk is
				// still holding them.
				treeV.BeforeExpand -= treeV_BeforeExpand;
				string[] parts = fullPath.Split(separator);
				if (parts.Count() != 0)
				{
					// Splitting "C:\Photos" gives "C:" and "Photos". Drive nodes are titled "C:\" (or "/"),
					// so the first part gets its separator back to match.
					parts[0] += Path.DirectorySeparatorChar;
					TreeNodeCollection nodes = treeV.Nodes;
					foreach (string s in parts)
					{
						int i = 0;
						while (i < nodes.Count)
						{
							// Names must match exactly, including case. A part with no match is
							// skipped, and the next part is searched at the same level.
							if (s == nodes[i].Text)
							{
								treeV.SelectedNode = nodes[i];
								// The matched node holds only its placeholder, so it is filled
								// before the walk goes down into it.
								ExpandChild(nodes[i], nodes[i].FullPath);
								nodes = nodes[i].Nodes;
								break;
							}
							i++;
						}
					}
				}
				treeV.BeforeExpand += treeV_BeforeExpand;
			}
		}

		private void ExpandChild(TreeNode parent, string fullpath)
		{
			// Clearing first removes the placeholder and any older contents, so each expansion
			// shows the disk as it is now.
			parent.Nodes.Clear();
			fullpath = NodePath(fullpath);
			// Folders and archives are read in separate try blocks. If reading the folders fails,
			// for example when access is denied, the archives are still listed, and each failure
			// just leaves its part empty.
			try
			{
				string[] folderNames = Directory.GetDirectories(fullpath).Select((string d) => Path.GetFileName(d)).ToArray();
				foreach (string s in folderNames)
				{
					TreeNode treeNode = new TreeNode(s);
					treeNode.SelectedImageIndex = (treeNode.ImageIndex = 4);
					parent.Nodes.Add(treeNode);
					treeNode.Nodes.Add(string.Empty);
				}
			}
			catch (Exception)
			{
			}
			try
			{
				// Archives are added after the folders and get no placeholder, so they can never
				// be expanded.
				string[] archiveNames = Directory.GetFiles(fullpath, "*.zip").Concat(Directory.GetFiles(fullpath, "*.rar")).Concat(Directory.GetFiles(fullpath, "*.7z"))
					.Select((string d) => Path.GetFileName(d))
					.ToArray();
				foreach (string text in archiveNames)
				{
					TreeNode treeNode = new TreeNode(text);
					// The extension is upper-cased so that "a.Zip" gets the zip icon as well.
					switch (Path.GetExtension(text).ToUpper())
					{
					case ".ZIP":
						treeNode.SelectedImageIndex = (treeNode.ImageIndex = 6);
						break;
					case ".RAR":
						treeNode.SelectedImageIndex = (treeNode.ImageIndex = 7);
						break;
					case ".7Z":
						treeNode.SelectedImageIndex = (treeNode.ImageIndex = 8);
						break;
					default:
						treeNode.SelectedImageIndex = (treeNode.ImageIndex = 9);
						break;
					}
					parent.Nodes.Add(treeNode);
				}
			}
			catch (Exception)
			{
			}
		}

		// A drive root joined with the separator doubles it ("C:\\x", "//x"); Mono reads "//x" as a
		// network path, so the double separator is made single.
		private string NodePath(string fullPath) => fullPath.Replace(treeV.PathSeparator + treeV.PathSeparator, treeV.PathSeparator);

		private void treeV_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			ExpandChild(e.Node, e.Node.FullPath);
		}

		private void treeV_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter without Alt or Ctrl passes the selected node's joined FullPath to the main
			// window.
			if (!e.Alt && !e.Control && e.KeyCode == Keys.Return && treeV.SelectedNode != null)
			{
				MainForm.Instance.GetFilesListAndLoadImage(NodePath(treeV.SelectedNode.FullPath), null);
				// Focus is taken back so keyboard browsing can go on in this dialog.
				Focus();
			}
		}

		private void treeV_MouseUp(object sender, MouseEventArgs e)
		{
			TreeNode nodeAt = treeV.GetNodeAt(e.Location);
			if (nodeAt == null)
			{
				return;
			}
			switch (e.Button)
			{
			// A right click selects the node and toggles whether it is open, without loading it.
			case MouseButtons.Right:
				treeV.SelectedNode = nodeAt;
				if (nodeAt.IsExpanded)
				{
					nodeAt.Collapse();
				}
				else
				{
					nodeAt.Expand();
				}
				break;
			case MouseButtons.Left:
				// A left click loads only when, on release, the node under the pointer is the
				// selected one.
				if (nodeAt.IsSelected)
				{
					MainForm.Instance.GetFilesListAndLoadImage(NodePath(nodeAt.FullPath), null);
					Focus();
				}
				break;
			}
		}

		private void treeV_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
		{
		}

		private void FolderSelectWnd_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape reaches this handler even while the tree has focus, because KeyPreview is set
			// in InitializeComponent.
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tree is docked to fill the dark form. The caption set here is replaced in the
		/// constructor by the resource string.
		/// </summary>
		private void InitializeComponent()
		{
			treeV = new System.Windows.Forms.TreeView();
			SuspendLayout();
			treeV.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			treeV.Dock = System.Windows.Forms.DockStyle.Fill;
			treeV.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			treeV.ForeColor = System.Drawing.Color.Silver;
			treeV.HideSelection = false;
			treeV.LineColor = System.Drawing.Color.White;
			treeV.Location = new System.Drawing.Point(0, 0);
			treeV.Name = "treeV";
			treeV.PathSeparator = Path.DirectorySeparatorChar.ToString();
			treeV.Size = new System.Drawing.Size(294, 481);
			treeV.TabIndex = 0;
			treeV.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(treeV_BeforeExpand);
			treeV.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(treeV_BeforeExpand);
			treeV.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(treeV_NodeMouseHover);
			treeV.KeyDown += new System.Windows.Forms.KeyEventHandler(treeV_KeyDown);
			treeV.MouseUp += new System.Windows.Forms.MouseEventHandler(treeV_MouseUp);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			ClientSize = new System.Drawing.Size(294, 481);
			Controls.Add(treeV);
			ForeColor = System.Drawing.Color.Silver;
			KeyPreview = true;
			Name = "FolderSelectWnd";
			Text = "フォルダを開く";
			base.Load += new System.EventHandler(FolderSelectWnd_Load);
			KeyDown += new System.Windows.Forms.KeyEventHandler(FolderSelectWnd_KeyDown);
			ResumeLayout(false);
		}
	}
}
