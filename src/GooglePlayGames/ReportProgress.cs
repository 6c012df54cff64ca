/*
 * Delegate taking an id, a progress amount and a callback that receives a bool result.
 */
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        System.Action<bool> callback);
}
