/*
 * Holds fixed string identifiers as public constants: one package name and several achievement
 * identifiers, with no logic or state.
 */
namespace BrickCrash
{
    /// <summary>
    /// Const values are copied into the calling code at compile time, so other assemblies see a
    /// changed value only after they are rebuilt.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Achievements come in pairs: one name ending in an underscore and one ending in "_ex".
        /// </summary>
        public const string achievement_angel_bunny_ = "ACHIEVEMENT_ID_ANGEL_BUNNY";
        public const string achievement_angel_bunny_ex = "ACHIEVEMENT_ID_ANGEL_BUNNY_EX";
        /// <summary>
        /// The only identifier here that is not an achievement.
        /// </summary>
        public const string package_name = "com.example.brickcrash";
        /// <summary>
        /// Unlike the other achievements, this one has no "_ex" partner.
        /// </summary>
        public const string achievement_clear_all_achievements = "ACHIEVEMENT_ID_CLEAR_ALL_ACHIEVEMENTS";
        public const string achievement_normal_bunny_ = "ACHIEVEMENT_ID_NORMAL_BUNNY";
        public const string achievement_normal_bunny_ex = "ACHIEVEMENT_ID_NORMAL_BUNNY_EX";
        public const string achievement_hero_bunny_ = "ACHIEVEMENT_ID_HERO_BUNNY";
        public const string achievement_hero_bunny_ex = "ACHIEVEMENT_ID_HERO_BUNNY_EX";
        public const string achievement_savanna_bunny_ = "ACHIEVEMENT_ID_SAVANNA_BUNNY";
        public const string achievement_savanna_bunny_ex = "ACHIEVEMENT_ID_SAVANNA_BUNNY_EX";
        public const string achievement_protect_bunny_ = "ACHIEVEMENT_ID_PROTECT_BUNNY";
        public const string achievement_protect_bunny_ex = "ACHIEVEMENT_ID_PROTECT_BUNNY_EX";
        public const string achievement_marin_bunny_ = "ACHIEVEMENT_ID_MARIN_BUNNY";
        public const string achievement_marin_bunny_ex = "ACHIEVEMENT_ID_MARIN_BUNNY_EX";
        public const string achievement_joker_bunny_ = "ACHIEVEMENT_ID_JOKER_BUNNY";
        public const string achievement_joker_bunny_ex = "ACHIEVEMENT_ID_JOKER_BUNNY_EX";
    }
}
