/*
 * The kinds of edit the Edit menu offers. MainForm.CheckEditAvailability tells from it whether the
 * loaded list (files, archive, clipboard) allows the action.
 */
namespace FormsApplication
{
    public enum EDITTYPE
    {
        COPY,
        MOVE,
        DELETE,
        DELETE_ALL,
        RENAME
    }
}
