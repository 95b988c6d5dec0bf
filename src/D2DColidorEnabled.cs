/// <summary>
/// Serializable three-way option: YES, NO or BASE_ON_SPRITE.
/// </summary>
[System.Serializable]
public enum D2DColidorEnabled {YES, NO, BASE_ON_SPRITE};
