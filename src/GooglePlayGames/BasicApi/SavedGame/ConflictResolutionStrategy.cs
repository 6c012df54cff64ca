/*
 * Enumerates three ways to settle a saved-game conflict, numbered zero to two.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
public enum ConflictResolutionStrategy {
  UseLongestPlaytime = 0,
  UseOriginal = 1,
  UseUnmerged = 2,
}
}
