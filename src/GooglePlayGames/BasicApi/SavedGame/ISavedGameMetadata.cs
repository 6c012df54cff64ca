using System;


namespace GooglePlayGames.BasicApi.SavedGame {
/// <summary>
/// Describes one saved game. Filename identifies it, and the other fields describe it for display.
/// </summary>
public interface ISavedGameMetadata {

  bool IsOpen { get; }

  string Filename { get; }

  string Description { get; }

  string CoverImageURL { get; }

  /// <summary>
  /// The total amount of time played. Only meaningful if HasTotalTimePlayed is true.
  /// </summary>
  /// <value>The total time played.</value>
  System.TimeSpan TotalTimePlayed { get; }

  /// <summary>
  /// Gets the last modified timestamp of this game on the server in UTC.
  /// </summary>
  /// <value>The last modified timestamp.</value>
  System.DateTime LastModifiedTimestamp { get; }
}
}
