namespace Achievements
{
    /// <summary>
    /// One member per heroic deed. Each value is the i that AchievementsManager.Initialise pairs
    /// with the member, and the index of its icon in HeroicDeedsIcons.DeedsIcons.
    /// </summary>
    public enum AchievementIds
    {
        Tap_Achievements = 0,
        Businesses_Net_Worth = 1,
        Piano_Player = 2,
        Businessman = 3,
        Town_Marshal = 4,
        Great_Founder = 5,
        Great_Family = 6,
        Cards_Collected = 7,
        Unique_Cards_Collected = 8,
        Great_Leader = 9,
        Mayor = 10,
        Facebook = 11,
        Belritia_Like = 12,
        Always_Here = 13,
        Perfectionist = 14,
        Collateral_Damage_Specialist = 15,
        Treasury_Manager = 16,
        Advertising = 17,
        Business_0_Tycoon = 18,
        Business_1_Tycoon = 19,
        Business_2_Tycoon = 20,
        Business_3_Tycoon = 21,
        Business_4_Tycoon = 22,
        Business_5_Tycoon = 23,
        Business_6_Tycoon = 24,
        Business_7_Tycoon = 25,
        Business_8_Tycoon = 26,
        Business_9_Tycoon = 27,
        Business_10_Tycoon = 28,
        Business_11_Tycoon = 29,
        Business_12_Tycoon = 30,
        Business_13_Tycoon = 31,
        Business_14_Tycoon = 32,
        Business_15_Tycoon = 33,
        Business_16_Tycoon = 34,
        Business_17_Tycoon = 35,
        Business_18_Tycoon = 36,
        Business_19_Tycoon = 37
    }
}
