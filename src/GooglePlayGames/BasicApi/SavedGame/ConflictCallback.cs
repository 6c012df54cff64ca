/*
 * Callback receiving a resolver, then metadata and bytes for the original and unmerged saves.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
public delegate void ConflictCallback(
    IConflictResolver resolver,
    ISavedGameMetadata original,
    byte[] originalData,
    ISavedGameMetadata unmerged,
    byte[] unmergedData);

}
