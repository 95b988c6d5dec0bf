/*
 * Enumerations for ad impression errors, status bar handling and level categories. CBLevelType
 * starts at 1, so its members run from 1 to 5.
 */
using UnityEngine;

namespace ChartboostSDK {
/// <summary>
/// Cbimpression error.
/// </summary>
public enum CBImpressionError {
  Internal = 0,
  InternetUnavailable,
  TooManyConnections,
  WrongOrientation,
  FirstSessionInterstitialsDisabled,
  NetworkFailure,
  NoAdFound,
  /// <summary>
  /// The explicit 8 leaves 7 unused, and later members count on from it, so NoHostActivity is 9.
  /// </summary>
  ImpressionAlreadyVisible = 8,
  NoHostActivity,
  UserCancellation,
  InvalidLocation,
  VideoUnAvailable,
  VideoIdMissing,
  ErrorPlayingVideo,
  InvalidResponse,
  AssetsDownloadFailure,
  ErrorCreatingView,
  ErrorDisplayingView,
}

public enum CBStatusBarBehavior {
  Ignore = 0,
  RespectButtons = 1,
  Respect = 2
}


public enum CBLevelType {
  HIGHEST_LEVEL_REACHED = 1,
  CURRENT_AREA,
  CHARACTER_LEVEL,
  OTHER_SEQUENTIAL,
  OTHER_NONSEQUENTIAL
}
}
