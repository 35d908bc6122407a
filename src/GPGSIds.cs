/// <summary>
/// Constant identifier strings for achievements and one leaderboard, referenced by other code such
/// as Tutorial.EndTutorial when it reports progress through Social.
/// </summary>
public static class GPGSIds
{

    public const string achievement_puzzles_expert = "YOUR_ACHIEVEMENT_PUZZLES_EXPERT_ID";
    public const string achievement_we_are_the_champions = "YOUR_ACHIEVEMENT_WE_ARE_THE_CHAMPIONS_ID";
    public const string achievement_puzzles_guru = "YOUR_ACHIEVEMENT_PUZZLES_GURU_ID";
    public const string achievement_puzzles_master = "YOUR_ACHIEVEMENT_PUZZLES_MASTER_ID";
    /// <summary>
    /// The only leaderboard identifier here; every other constant names an achievement.
    /// </summary>
    public const string leaderboard_top = "YOUR_LEADERBOARD_TOP_ID";
    /// <summary>
    /// Tutorial.EndTutorial passes this to Social.ReportProgress with progress 100 when the
    /// tutorial ends.
    /// </summary>
    public const string achievement_beginner = "YOUR_ACHIEVEMENT_BEGINNER_ID";
    public const string achievement_persistent_player = "YOUR_ACHIEVEMENT_PERSISTENT_PLAYER_ID";
    public const string achievement_a_skilled_player = "YOUR_ACHIEVEMENT_A_SKILLED_PLAYER_ID";
    public const string achievement_first_steps = "YOUR_ACHIEVEMENT_FIRST_STEPS_ID";
    public const string achievement_lucky_case = "YOUR_ACHIEVEMENT_LUCKY_CASE_ID";
    public const string achievement_dodger = "YOUR_ACHIEVEMENT_DODGER_ID";
    public const string achievement_developer_dream = "YOUR_ACHIEVEMENT_DEVELOPER_DREAM_ID";
}
