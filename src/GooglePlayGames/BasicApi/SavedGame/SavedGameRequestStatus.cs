/*
 * Request outcomes, where one means success and each negative value marks a distinct error kind.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
public enum SavedGameRequestStatus {
  Success = 1,
  TimeoutError = -1,
  InternalError = -2,
  AuthenticationError = -3,
  BadInputError = -4,
}
}
