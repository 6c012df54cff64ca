/*
 * Selects cache-or-network versus network-only reading for saved games.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
public enum DataSource {
  ReadCacheOrNetwork = 0,
  ReadNetworkOnly = 1,
}
}
