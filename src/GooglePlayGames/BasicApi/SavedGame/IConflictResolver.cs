/*
 * Resolver interface whose one method takes the metadata chosen to settle a conflict.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
public interface IConflictResolver {

  void ChooseMetadata(ISavedGameMetadata chosenMetadata);
}
}
