// Kinds of scoring ScoreboardData converts shots by: 0 floors air-rifle scores, below 2 clamps shotgun scores.
public enum ScoreType { GAME_ITEM = 0, SEASON_MATCH = 1, DUEL_MATCH = 2 }
