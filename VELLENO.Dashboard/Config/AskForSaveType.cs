namespace VELLENO.Dashboard.Config
{
    /// <summary>
    /// What is about to replace the board when the user is asked to save it.
    /// </summary>
    internal enum AskForSaveType
    {
        FromLoad,
        FromNew,
        FromClose
    }
}
