using System;
using System.Collections.Generic;
using UnityEngine;

namespace Achievements
{
    /// <summary>
    /// Owns one AchievementDataDouble per AchievementIds value and relays their stage, claim and
    /// trophy callbacks as its own events. It also keeps the claimed-stage totals and feeds them
    /// into Perfectionist. Order of use: construct (or Instance), then Initialise, then
    /// LoadAchievements.
    /// </summary>
    [Serializable]
    public class AchievementsManager
    {
        /// <summary>
        /// Receives the achievement whose stage changed or was claimed, typed as the interface.
        /// </summary>
        public delegate void ActionAchievement (IAchievementData achD);
        /// <summary>
        /// The string argument is the value that onTrophyEarned receives as achievementTrophyType,
        /// forwarded unchanged, even though this parameter is named achId.
        /// </summary>
        public delegate void ActionTrophy (AchievementIds achievementId, string achId, double achProgress);

        public AchievementHelperData AchievementsHelper;
        /// <summary>
        /// Unity serializes public array fields of a [Serializable] class but not Dictionary
        /// fields, so this array is the serializable view of the same objects held in
        /// AchievementsDict.
        /// </summary>
        public AchievementDataDouble[] Achievements;

        /// <summary>
        /// Lookup by id. Filled with every enum value in the constructor, so indexing with a
        /// defined id never misses.
        /// </summary>
        private Dictionary<AchievementIds,IAchievementData> AchievementsDict;
        public Dictionary<AchievementIds,Dictionary<string,string>> AchievementsGooglePlayDict;
        public Dictionary<AchievementIds,Dictionary<string,string>> AchievementsIOSDict;
        public Dictionary<AchievementIds,Dictionary<string,string>> AchievementsSteamDict;
        /// <summary>
        /// Per achievement, maps a trophy tier name ("Bronze", "Silver", "Gold") to a Google Play
        /// Games Services achievement id. The two single-tier achievements only have a "Gold" key,
        /// so looking up another tier for them throws KeyNotFoundException.
        /// </summary>
        public Dictionary<AchievementIds,Dictionary<string,string>> AchievementsID_Dict;
        /// <summary>
        /// All three events may be null when nothing is subscribed. Every raise in this class
        /// checks for that first.
        /// </summary>
        public ActionAchievement StageChangedEvent;
        public ActionAchievement StageClaimedEvent;
        public ActionTrophy EarnedTrophyEvent;

        /// <summary>
        /// Backing field for Instance. The public constructor can still create further, unrelated
        /// instances.
        /// </summary>
        private static AchievementsManager instance;

        /// <summary>
        /// Builds the platform id map and one achievement object per enum value, then subscribes to
        /// each one. Goals, titles and rewards are only set later by Initialise.
        /// </summary>
        public AchievementsManager(){

            AchievementsHelper = new AchievementHelperData(20);

            // 32 is only a starting capacity. The dictionary grows as needed while the loop below
            // adds one entry per enum value.
            AchievementsDict = new Dictionary<AchievementIds, IAchievementData>(32);

            AchievementsID_Dict = new Dictionary<AchievementIds, Dictionary<string, string>>();
            // Must come after AchievementsID_Dict is created on the line above, because that
            // method calls Add on it. It does not read AchievementsDict, so it can run before the
            // achievement objects exist.
            Init_Platform_Achievement_IDs();

            // Enum.GetValues returns the members ordered by underlying value, so a newly added
            // enum member gets an achievement object with no further change in this method. It
            // still has to be given a Setup block in Initialise.
            Array achievementIDs = Enum.GetValues(typeof(AchievementIds));

            foreach( AchievementIds achID in achievementIDs){
                // Dictionary.Add throws ArgumentException on a duplicate key. Two enum members
                // sharing one underlying value would show up twice in GetValues and stop
                // construction here.
                AchievementsDict.Add(achID, new AchievementDataDouble(achID));
            }

            // The array is sized from the dictionary count, which gives exactly one slot per enum
            // value. It holds the same instances as the dictionary, so progress changed through
            // either one shows in both.
            Achievements = new AchievementDataDouble[AchievementsDict.Count];

            int i = 0;
            // Callbacks are attached exactly once per achievement, here in the constructor. A
            // second attach on the same object would make every event reach this manager twice.
            foreach (KeyValuePair<AchievementIds,IAchievementData> entry in AchievementsDict)
            {
                // The as cast always succeeds, because the loop above only ever stores
                // AchievementDataDouble values.
                Achievements[i] = entry.Value as AchievementDataDouble;
                Achievements[i].AddStageReachedCallback(onStageReached);
                Achievements[i].AddStageClaimedCallback(onStageClaimed);
                Achievements[i].AddTrophyEarnedCallback(onTrophyEarned);
                i++;
            }
        }

        /// <summary>
        /// Created on first access and returned unchanged afterwards. The getter does not call
        /// Initialise or LoadAchievements; callers must do both themselves.
        /// </summary>
        public static AchievementsManager Instance
		{
			get
			{
                if(instance == null){
                    instance = new AchievementsManager();
                }

				return instance;
			}
		}

        /// <summary>
        /// Stays 0 until the first checkStages, which happens at LoadAchievements or at the first
        /// stage reached.
        /// </summary>
        public int StagesCompleted{ get; private set; }
        /// <summary>
        /// Counts every defined stage, claimed or not. It has the same lifetime rule as
        /// StagesCompleted.
        /// </summary>
        public int StagesTotal{ get; private set; }

        /// <summary>
        /// Forwards a trophy from any single achievement, with no aggregation. A null check is
        /// needed because invoking a delegate with no subscribers throws NullReferenceException.
        /// </summary>
        void onTrophyEarned(AchievementIds achievementId, string achievementTrophyType, double progress){
            if(EarnedTrophyEvent != null){
                EarnedTrophyEvent(achievementId, achievementTrophyType, progress);
            }
        }

        /// <summary>
        /// Entry point for every achievement's stage-reached callback, Perfectionist's included.
        /// </summary>
        void onStageReached(IAchievementData obj){

            // The recount has to run before the dispatch so that StageChangedEvent listeners read
            // StagesCompleted and StagesTotal values that already include this change.
            checkStages();
            dispatchStageReached(obj);
        }

        /// <summary>
        /// A claim recounts before it is forwarded, so StagesCompleted and Perfectionist include it
        /// at once.
        /// </summary>
        void onStageClaimed(IAchievementData obj){
            checkStages();
            if(StageClaimedEvent != null){
                StageClaimedEvent(obj);
            }
        }
        /// <summary>
        /// Same null guard as the other events. It is only called after checkStages, so listeners
        /// see fresh totals.
        /// </summary>
        void dispatchStageReached(IAchievementData achD){
            if(StageChangedEvent != null){
                StageChangedEvent(achD);
            }
        }

        /// <summary>
        /// Rebuilds both totals from zero on every call rather than adjusting them by a delta, so a
        /// repeated or out-of-order stage event can never make them drift. StagesCompleted sums
        /// claimed stages, not merely reached ones, while StagesTotal sums every defined stage.
        /// Example: one achievement with 3 of 20 stages claimed and another with 1 of 8 gives 4 of
        /// 28.
        /// </summary>
        void checkStages(){

            StagesCompleted = 0;
            StagesTotal = 0;

            foreach (KeyValuePair<AchievementIds,IAchievementData> entry in AchievementsDict)
            {
                StagesCompleted += entry.Value.GetStagesClaimed();
                StagesTotal += entry.Value.GetStagesCount();
            }
            // Perfectionist progress is the claimed-stage total across all achievements, and that
            // total includes Perfectionist's own claimed stages. The lookup cannot miss, because
            // the constructor adds a key for every AchievementIds value. Any stage-reached event
            // that SetProgress raises for Perfectionist comes back through onStageReached and into
            // this method again.
            GetAchievement(AchievementIds.Perfectionist).SetProgress(StagesCompleted);
        }

        /// <summary>
        /// Fills in stage data for each achievement. It assumes the constructor has already created
        /// every key looked up here. Each block follows the same pattern: fetch by key, set i to
        /// that key's value, build equal-length per-stage arrays and the trophy tiers, then call
        /// Setup.
        /// </summary>
        public void Initialise(){

            AchievementDataDouble ach;

            //TAP_ACHIEVEMENTS
            ach = AchievementsDict[AchievementIds.Tap_Achievements] as AchievementDataDouble;

            // i is reassigned at the start of every block and only used for the id cast in Setup.
            int i = (int)AchievementIds.Tap_Achievements;
            // One title per stage; all 20 are identical here.
            string[] titles = { "True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap","True Tap" };
            // {x} is left in the text as written; nothing in this file replaces it.
            string[] descriptions = { "Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)","Tap {x} times on the Piano or Businesses (in total)" };
            // 20 goals, each roughly 1.35 times the one before, e.g. 538 * 1.344 is about 723.
            int[] goals = { 2, 3, 4, 6, 8, 11, 15, 20, 27, 37, 50, 67, 91, 122, 165, 221, 298, 400, 538, 723};
            // titles, descriptions, goals and progressRewards must all have the same length within
            // a block, one entry per stage. Trophy keys stay below that length in every block and
            // rise Bronze < Silver < Gold.
            Dictionary<int,string> trophies = new Dictionary<int, string>();
            // Keys 5, 13 and 16 sit at goals 11, 122 and 298.
            trophies.Add(5,"Bronze");
            trophies.Add(13,"Silver");
            trophies.Add(16,"Gold");

            // Each block passes (AchievementIds)i as the id, and i is taken from the key fetched at
            // the top of the same block.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles,
                descriptions: descriptions,
                goals: goals,
                trophies: trophies,
                progressRewards: new double[20] { 1e+07, 1.11e+10,8.47e+19, 1.16e+26, 2.98e+32, 1.62e+39, 3.73e+46, 1.27e+55, 9.81e+64, 1.96e+76, 1.12e+89, 2.00e+103, 1.21e+119, 2.69e+136, 2.35e+155, 8.68e+175, 1.44e+198, 1.13e+222, 4.47e+247, 9.38e+274 }
                );


            //BUSINESSES_NET_WORTH
            ach = AchievementsDict[AchievementIds.Businesses_Net_Worth] as AchievementDataDouble;

            i = (int)AchievementIds.Businesses_Net_Worth;
            // The title array line-wraps but still holds exactly 20 entries.
            string[] titles_bnw = { "The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender",
                "The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender",
                "The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender","The Magnificent Spender" };
            string[] descriptions_bnw = { "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses",
                "Spend {x} Wild Dollars to increase the level of your Businesses","Spend {x} Wild Dollars to increase the level of your Businesses" };
            // Goals grow by roughly 1.42 per stage, e.g. 1034 * 1.42 is about 1471.
            int[] goals_bnw = { 1, 2, 3, 5, 7, 10, 15, 21, 30, 43, 61, 87, 124, 177, 252, 359, 511, 727, 1034, 1471};
            // A new dictionary is made for every block. Reusing one would carry the previous
            // block's tiers over, and Add would throw ArgumentException on the first repeated key.
            trophies = new Dictionary<int, string>();
            // Keys 1, 9 and 15 sit at goals 2, 43 and 359.
            trophies.Add(1,"Bronze");
            trophies.Add(9,"Silver");
            trophies.Add(15,"Gold");

            // Uses the same reward array as the tap achievement above. The largest value,
            // 9.38e+274, is still below double's maximum of about 1.8e+308.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_bnw,
                descriptions: descriptions_bnw,
                goals: goals_bnw,
                trophies: trophies,
                progressRewards: new double[20] { 1e+07, 1.11e+10,8.47e+19, 1.16e+26, 2.98e+32, 1.62e+39, 3.73e+46, 1.27e+55, 9.81e+64, 1.96e+76, 1.12e+89, 2.00e+103, 1.21e+119, 2.69e+136, 2.35e+155, 8.68e+175, 1.44e+198, 1.13e+222, 4.47e+247, 9.38e+274 }
                );


            //piano_player
            ach = AchievementsDict[AchievementIds.Piano_Player] as AchievementDataDouble;

            i = (int)AchievementIds.Piano_Player;
            string[] titles_pp = { "Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock",
                "Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock",
                "Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock","Honky Tonk Around The Clock" };
            string[] descriptions_pp = { "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds", "Play the Piano for {x} seconds",
                "Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds",
                "Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds","Play the Piano for {x} seconds" };
            // Goals run from 1 to 1916 over 20 stages, each about 1.42 times the last.
            int[] goals_pp = { 1, 3, 4, 6, 9, 13, 19, 27, 39, 56, 80, 114, 162, 231, 329, 468, 666, 947, 1347, 1916 };
            trophies = new Dictionary<int, string>();
            // Bronze at key 0 sits at the first goal, 1, so it comes with the first stage. Silver
            // at 5 and Gold at 11 sit at 13 and 114.
            trophies.Add(0, "Bronze");
            trophies.Add(5, "Silver");
            trophies.Add(11, "Gold");

            // Exponent literals are ordinary doubles, e.g. 1.117802e+006 is 1,117,802.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_pp,
                descriptions: descriptions_pp,
                goals: goals_pp,
                trophies: trophies,
                progressRewards: new double[20] { 1111,9999,29549,58487,105144,172429,269231,402108,581215,815968,1.117802e+006,
                    1.497901e+006,1.968259e+006,2.540386e+006,3.225508e+006,4.033721e+006,4.973794e+006,6.052556e+006,7.274576e+006,8.641727e+006
                }
                );

            //BUSINESSMAN - 3
            ach = AchievementsDict[AchievementIds.Businessman] as AchievementDataDouble;

            i = (int)AchievementIds.Businessman;
            // This achievement has 8 stages, not 20. Titles, descriptions, goals and rewards all
            // have length 8.
            string[] titles_bm = { "The Business Whisperer","The Business Whisperer","The Business Whisperer","The Business Whisperer","The Business Whisperer","The Business Whisperer","The Business Whisperer",
                "The Business Whisperer" };
            string[] descriptions_bm = { "Unlock {x} Businesses","Unlock {x} Businesses","Unlock {x} Businesses","Unlock {x} Businesses","Unlock {x} Businesses","Unlock {x} Businesses","Unlock {x} Businesses",
                "Unlock {x} Businesses" };
            // Each goal is a little over double the one before, e.g. 1370 * 2.29 is about 3140.
            int[] goals_bm = { 10, 20, 50, 110, 260, 590, 1370, 3140 };
            trophies = new Dictionary<int, string>();
            // Keys 2, 4 and 7 sit at goals 50, 260 and 3140. Gold sits on the last stage, so 7 is
            // the highest valid key here.
            trophies.Add(2, "Bronze");
            trophies.Add(4, "Silver");
            trophies.Add(7, "Gold");

            // An array declared as new double[8] must list exactly 8 values, or the compiler
            // rejects it.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_bm,
                descriptions: descriptions_bm,
                goals: goals_bm,
                trophies: trophies,
                progressRewards: new double[8] { 5, 8,10, 12, 14, 16, 18, 20 }
                );
            
            //town_marshal - 4
            ach = AchievementsDict[AchievementIds.Town_Marshal] as AchievementDataDouble;

            i = (int)AchievementIds.Town_Marshal;
            string[] titles_tm = { "Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge",
                "Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge",
                "Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge","Justice Comes To Dodge" };
            string[] descriptions_tm = { "Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags",
                "Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags",
                "Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags","Tap on {x} Loot Bags" };
            // Goals start at 12 rather than 1, each about 1.3 times the one before.
            int[] goals_tm = { 12,15,20,26,34,44,57,74,95,123,158,204,262,337,434,558,718,923,1187,1526 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 5 and 12 sit at goals 12, 44 and 262.
            trophies.Add(0, "Bronze");
            trophies.Add(5, "Silver");
            trophies.Add(12, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_tm,
                descriptions: descriptions_tm,
                goals: goals_tm,
                trophies: trophies,
                progressRewards: new double[20] { 10,30,80,163,314,555,937,1515,2371,3606,5354,7781,11099,15569,21512,29320,39467,52522,69163,90195 }
                );

            //great_founder - 5
            ach = AchievementsDict[AchievementIds.Great_Founder] as AchievementDataDouble;

            i = (int)AchievementIds.Great_Founder;
            string[] titles_gf = { "That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won",
                "That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won",
                "That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won","That’s How The West Was Won" };
            // Every description ends with a trailing space, kept as written.
            string[] descriptions_gf = { "Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ",
                "Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ",
                "Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times ","Go West {x} times " };
            // Steps here are near-linear after the first few, e.g. 6050 to 6840 to 7760.
            int[] goals_gf = { 100, 300, 590, 800, 1040, 1260, 1500, 1740, 2010, 2290, 2600, 2940, 3320, 3740, 4210, 4750, 5350, 6050, 6840, 7760 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 4 and 18 sit at goals 100, 1040 and 6840.
            trophies.Add(0, "Bronze");
            trophies.Add(4, "Silver");
            trophies.Add(18, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_gf,
                descriptions: descriptions_gf,
                goals: goals_gf,
                trophies: trophies,
                progressRewards: new double[20] { 5, 20, 58, 90, 110, 140, 180, 220, 260,300,330,360,390,420,450,480,510,540,566,590 }
                );

            //great_family  - 6
            ach = AchievementsDict[AchievementIds.Great_Family] as AchievementDataDouble;

            i = (int)AchievementIds.Great_Family;
            string[] titles_gfa = { "Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie",
                "Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie",
                "Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie","Big House On The Prairie" };
            string[] descriptions_gfa = { "Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members",
                "Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members",
                "Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members","Acquire {x} Family members" };
            // Each goal from the third on is the sum of the two before it, e.g. 25 = 10 + 15 and
            // 54730 = 20905 + 33825.
            int[] goals_gfa = { 5, 10, 15, 25, 40, 65, 105, 170, 275, 445, 720, 1165, 1885, 3050, 4935, 7985, 12920, 20905, 33825, 54730 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 8 and 13 sit at goals 5, 275 and 3050.
            trophies.Add(0, "Bronze");
            trophies.Add(8, "Silver");
            trophies.Add(13, "Gold");

            // These rewards are identical to the Always_Here rewards further down.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_gfa,
                descriptions: descriptions_gfa,
                goals: goals_gfa,
                trophies: trophies,
                progressRewards: new double[20] { 1,2,3,4,6,8,12,16,23,32,45,62,87,120,167,232,322,447,620,860 }
                );

           
            //cards_collected - 7
            ach = AchievementsDict[AchievementIds.Cards_Collected] as AchievementDataDouble;

            i = (int)AchievementIds.Cards_Collected;
            string[] titles_cc = { "All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind",
                "All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind",
                "All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind","All Of A Kind" };
            string[] descriptions_cc = { "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)",
                "Collect {x} Cards (same Cards of different levels are counted separately)","Collect {x} Cards (same Cards of different levels are counted separately)" };
            // Each goal is about 1.66 times the one before, e.g. 14104 * 1.655 is about 23345.
            int[] goals_cc = { 1, 2, 4, 7, 12, 20, 33, 55, 91, 151, 250, 414, 686, 1135, 1879, 3110, 5148, 8521, 14104, 23345 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 5 and 10 sit at goals 1, 20 and 250.
            trophies.Add(0, "Bronze");
            trophies.Add(5, "Silver");
            trophies.Add(10, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_cc,
                descriptions: descriptions_cc,
                goals: goals_cc,
                trophies: trophies,
                progressRewards: new double[20] { 15, 30,67,124,211,337,513,752,1066,1470,1977,2601,3354,4247,5289,6485,7838,9346,11003,12800 }
                );

            //unique_cards_collected - 8
            ach = AchievementsDict[AchievementIds.Unique_Cards_Collected] as AchievementDataDouble;

            i = (int)AchievementIds.Unique_Cards_Collected;
            string[] titles_ucc = { "Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud",
                "Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud",
                "Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud","Fine Card Stud" };
            string[] descriptions_ucc = { "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)",
                "Collect {x} Cards (all Cards of the same kind count as one)","Collect {x} Cards (all Cards of the same kind count as one)" };
            // Each goal is about 1.5 times the one before, e.g. 2393 * 1.5 is about 3588.
            int[] goals_ucc = {1, 2, 3, 5, 8, 12, 18, 27, 41, 62, 93, 140, 210, 315, 473, 709, 1064, 1595, 2393, 3588};
            trophies = new Dictionary<int, string>();
            // Keys 7, 15 and 18 sit at goals 27, 709 and 2393.
            trophies.Add(7, "Bronze");
            trophies.Add(15, "Silver");
            trophies.Add(18, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_ucc,
                descriptions: descriptions_ucc,
                goals: goals_ucc,
                trophies: trophies,
                progressRewards: new double[20] { 5, 10,20,30,40,50,60,70,80,90,100,120,150,200,250,300,350,400,500,600 }
                );

            //great_leader - 9
            ach = AchievementsDict[AchievementIds.Great_Leader] as AchievementDataDouble;

            i = (int)AchievementIds.Great_Leader;
            string[] titles_gl = { "Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion",
                "Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion",
                "Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion","Westward Expansion" };
            string[] descriptions_gl = { "Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers",
                "Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers",
                "Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers","Collect {x} Pioneers" };
            // Goals grow by about 1.33 per stage after the jump from 3 to 10.
            int[] goals_gl = { 3,10,12,17,23,31,42,56,75,100,134,179,239,319,426,568,758,1011,1348,1797 };
            trophies = new Dictionary<int, string>();
            // Keys 4, 12 and 16 sit at goals 23, 239 and 758.
            trophies.Add(4, "Bronze");
            trophies.Add(12, "Silver");
            trophies.Add(16, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_gl,
                descriptions: descriptions_gl,
                goals: goals_gl,
                trophies: trophies,
                progressRewards: new double[20] { 1110,111000,5.63E+07,5.05E+10,8.88E+13,3.31E+17,2.77E+21,5.49E+25,2.69E+30,3.38E+35,1.12E+41,1.02E+47,2.62E+53,1.92E+60,
                    4.17E+67,2.72E+75,5.46E+83,3.43E+92,6.86E+101,4.44E+111 }
                );

            //Mayor - 10
            ach = AchievementsDict[AchievementIds.Mayor] as AchievementDataDouble;

            i = (int)AchievementIds.Mayor;
            string[] titles_mayor = { "Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home",
                "Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home",
                "Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home","Home Sweet Home" };
            string[] descriptions_mayor = { "Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers",
                "Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers",
                "Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers","Collect {x} Settlers" };
            // The first seven goals match Great_Leader's; from index 7 on these grow slightly
            // faster (57 against 56).
            int[] goals_mayor = { 3,10,12,17,23,31,42,57,77,104,140,189,255,344,463,624,840,1131,1523,2051 };
            trophies = new Dictionary<int, string>();
            // Keys 6, 11 and 15 sit at goals 42, 189 and 624.
            trophies.Add(6, "Bronze");
            trophies.Add(11, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_mayor,
                descriptions: descriptions_mayor,
                goals: goals_mayor,
                trophies: trophies,
                progressRewards: new double[20] { 600,48000,1.94E+06,1.85E+07,4.58E+08,3.87E+10,1.26E+13,1.71E+16,1.05E+20,3.10E+24,4.66E+29,3.73E+35,
                    1.67E+42,4.36E+49,6.90E+57,6.85E+66,4.41E+76,1.90E+87,5.66E+98,1.19E+111 }
                );

            //Facebook - 11
            ach = AchievementsDict[AchievementIds.Facebook] as AchievementDataDouble;

            i = (int)AchievementIds.Facebook;
            // One stage only. All four arrays have length 1, and trophies may only use key 0.
            string[] titles_fb = { "The Tycoon Social Club"};
            string[] descriptions_fb = { "Like Wild West Saga on Facebook"};
            int[] goals_fb = { 50};
            trophies = new Dictionary<int, string>();
            // The single stage carries the only trophy, Gold at key 0, matching the Gold-only
            // entry in AchievementsID_Dict.
            trophies.Add(0, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_fb,
                descriptions: descriptions_fb,
                goals: goals_fb,
                trophies: trophies,
                progressRewards: new double[1] { 1}
                );

            //Belritia like - 12
            ach = AchievementsDict[AchievementIds.Belritia_Like] as AchievementDataDouble;

            i = (int)AchievementIds.Belritia_Like;
            string[] titles_tame = { "The Good, The Bad and the Developer"};
            string[] descriptions_tame = { "Like Belritia on Facebook "};
            // One stage only, so every array in this block has length 1.
            int[] goals_tame = { 30};
            trophies = new Dictionary<int, string>();
            // As with Facebook, only Gold at key 0 exists, matching the Gold-only platform id
            // entry.
            trophies.Add(0, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_tame,
                descriptions: descriptions_tame,
                goals: goals_tame,
                trophies: trophies,
                progressRewards: new double[1] { 1}
                );


            //always_here - 13
            ach = AchievementsDict[AchievementIds.Always_Here] as AchievementDataDouble;

            i = (int)AchievementIds.Always_Here;
            string[] titles_ah = { "To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return",
                "To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return",
                "To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return","To You I Will Always Return" };
            string[] descriptions_ah = { "Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)",
                "Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)",
                "Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)","Play the game for {x} days (not necessarily continuous)" };
            // Each goal is about 1.35 times the one before; the last step is larger, 826 to 1166.
            int[] goals_ah = {3,5,6,9,12,17,23,31,42,57,77,104,140,188,253,340,457,615,826,1166 };
            trophies = new Dictionary<int, string>();
            // Keys 4, 13 and 16 sit at goals 12, 188 and 457.
            trophies.Add(4, "Bronze");
            trophies.Add(13, "Silver");
            trophies.Add(16, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_ah,
                descriptions: descriptions_ah,
                goals: goals_ah,
                trophies: trophies,
                progressRewards: new double[20] { 1,2,3,4,6,8,12,16,23,32,45,62,87,120,167,232,322,447,620,860 }
                );

            //perfectionist - 14
            ach = AchievementsDict[AchievementIds.Perfectionist] as AchievementDataDouble;

            i = (int)AchievementIds.Perfectionist;
            string[] titles_perf = { "For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More",
                "For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More",
                "For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More","For A Few Achievements More"  };
            string[] descriptions_perf = { "Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages",
                "Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages",
                "Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages","Complete {x} Achievement stages" };
            // Compared against the claimed-stage total that checkStages passes to SetProgress.
            // Perfectionist's own claimed stages count toward it.
            int[] goals_perf = {2,3,6,9,15,23,37,60,98,163,274,468,809,1418,2516,4518,8202,15046,27875,56802 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 9 and 13 sit at goals 3, 163 and 1418.
            trophies.Add(1, "Bronze");
            trophies.Add(9, "Silver");
            trophies.Add(13, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_perf,
                descriptions: descriptions_perf,
                goals: goals_perf,
                trophies: trophies,
                progressRewards: new double[20] { 40,80,94,123,147,175,203,233,264,297,331,366,403,441,480,521,563,606,651,697 }
                );

            //Collateral_Damage_Specialist / Legends Of The Fall - 15
            ach = AchievementsDict[AchievementIds.Collateral_Damage_Specialist] as AchievementDataDouble;

            i = (int)AchievementIds.Collateral_Damage_Specialist;
            string[] titles_col = {"Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall",
                "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall",
                "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall", "Legends Of The Fall" };
            string[] descriptions_col = { "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers",
                "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers",
                "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers", "Spend {x} Pioneers" };
            // Each goal is about 1.37 times the one before, e.g. 674 * 1.367 is about 921.
            int[] goals_col = { 2, 3, 4, 6, 8, 11, 15, 21, 29, 40, 55, 75, 103, 141, 193, 264, 361, 493, 674, 921 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 11 and 15 sit at goals 2, 75 and 264.
            trophies.Add(0, "Bronze");
            trophies.Add(11, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_col,
                descriptions: descriptions_col,
                goals: goals_col,
                trophies: trophies,
                progressRewards: new double[20] { 100000, 2000000, 1.97e+009, 1.69e+012, 3.07e+015, 1.03e+019, 5.71e+022, 4.96e+026, 6.62e+030,
                    1.43e+035, 6.26e+039, 8.34e+044, 4.72e+050, 1.27e+057, 1.69e+064, 1.15e+072, 4.12e+080, 7.98e+089, 8.6e+099, 5.27e+110 }
                );
            
            //Treasury_Manager / A Tapful Of Dollars -16
            ach = AchievementsDict[AchievementIds.Treasury_Manager] as AchievementDataDouble;

            i = (int)AchievementIds.Treasury_Manager;
            string[] titles_treasury_manager = { "A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars",
                "A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars",
                "A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars","A Tapful Of Dollars" };
            string[] descriptions_treasury_manager = { "Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins",
                "Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins",
                "Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins","Win {x} Gold Coins" };
            // Goals follow the rule that each one is the sum of the previous two, e.g. 13 = 5 + 8
            // and 28657 = 10946 + 17711.
            int[] goals_treasury_manager = { 3, 5, 8, 13, 21, 34, 55, 89, 144, 233, 377, 610, 987, 1597, 2584, 4181, 6765, 10946, 17711, 28657 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 11 and 14 sit at goals 5, 610 and 2584.
            trophies.Add(1, "Bronze");
            trophies.Add(11, "Silver");
            trophies.Add(14, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_treasury_manager,
                descriptions: descriptions_treasury_manager,
                goals: goals_treasury_manager,
                trophies: trophies,
                progressRewards: new double[20] { 500,800,1100,1625,2319,3365,4843,6998,10092,14567,21018,30331,43767,63157,91135,
                    131509,189767,273835,395144,570193 }
                );

            //advertising  - 17
            ach = AchievementsDict[AchievementIds.Advertising] as AchievementDataDouble;

            i = (int)AchievementIds.Advertising;
            string[] titles_ad = { "Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye",
                "Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye",
                "Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye","Eagle Eye"  };
            string[] descriptions_ad = { "Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads",
                "Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads",
                "Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads","Watch {x} Ads" };
            // Each goal is about 1.42 times the one before, e.g. 5739 * 1.417 is about 8132.
            int[] goals_ad = { 10,15,21, 30, 43, 61, 87, 123, 175, 248, 352, 499, 708, 1003, 1422, 2015, 2857, 4048, 5739, 8132 };
            trophies = new Dictionary<int, string>();
            // Keys 4, 9 and 15 sit at goals 43, 248 and 2015.
            trophies.Add(4, "Bronze");
            trophies.Add(9, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_ad,
                descriptions: descriptions_ad,
                goals: goals_ad,
                trophies: trophies,
                progressRewards: new double[20] { 10,15, 22, 32, 46, 67, 97, 140, 202, 292, 421, 608, 877, 1266, 1827, 2637, 3805, 5491, 7924, 11434 }
                );
            
            //Business_0_Tycoon  - 18
            ach = AchievementsDict[AchievementIds.Business_0_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_0_Tycoon;
            string[] titles_b0 = { "Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza",
                "Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza",
                "Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza","Potty Palooza"  };
            string[] descriptions_b0 = { "Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse",
                "Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse",
                "Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse","Reach level {x} in the Outhouse"  };
            // All twenty Business_N_Tycoon blocks share this exact goal list, from 1 to 318.
            // Changing one curve does not change the others.
            int[] goals_b0 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 4, 11 and 18 sit at goals 6, 42 and 247.
            trophies.Add(4, "Bronze");
            trophies.Add(11, "Silver");
            trophies.Add(18, "Gold");

            // Every Business_N_Tycoon reward list starts at 99; only the later values differ
            // between businesses.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b0,
                descriptions: descriptions_b0,
                goals: goals_b0,
                trophies: trophies,
                progressRewards: new double[20] { 99,284,455,725,1031,1411,1845,2340,2887,3482,4116,4780,5464,6156,6845,7519,8167,8778,9343,9852 }
                );

            //Business_1_Tycoon  - 19
            ach = AchievementsDict[AchievementIds.Business_1_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_1_Tycoon;
            string[] titles_b1 = { "A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave",
                "A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave",
                "A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave","A Rootin’ Tootin’ Shave"  };
            string[] descriptions_b1 = { "Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop",
                "Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop",
                "Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop","Reach level {x} in the Barber Shop"  };
            int[] goals_b1 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 8 and 16 sit at goals 2, 19 and 149.
            trophies.Add(1, "Bronze");
            trophies.Add(8, "Silver");
            trophies.Add(16, "Gold");

            // The same reward list as Business_12_Tycoon.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b1,
                descriptions: descriptions_b1,
                goals: goals_b1,
                trophies: trophies,
                progressRewards: new double[20] { 99,251,416,649,918,1241,1604,2009,2446,2911,3394,3887,4381,4866,5334,5776,6184,6552,6874,7145 }
                );

            //Business_2_Tycoon  - 20
            ach = AchievementsDict[AchievementIds.Business_2_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_2_Tycoon;
            string[] titles_b2 = { "Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla",
                "Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla",
                "Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla","Starch Hoopla"  };
            string[] descriptions_b2 = { "Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry",
                "Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry",
                "Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry","Reach level {x} in the Chinese Laundry"  };
            int[] goals_b2 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 4, 10 and 18 sit at goals 6, 32 and 247.
            trophies.Add(4, "Bronze");
            trophies.Add(10, "Silver");
            trophies.Add(18, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b2,
                descriptions: descriptions_b2,
                goals: goals_b2,
                trophies: trophies,
                progressRewards: new double[20] { 99,275,445,705,1001,1366,1780,2251,2768,3327,3919,4535,5165,5798,6423,7029,7607,8146,8638,9075 }
                );

            //Business_3_Tycoon  - 21
            ach = AchievementsDict[AchievementIds.Business_3_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_3_Tycoon;
            string[] titles_b3 = { "Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun",
                "Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun",
                "Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun","Jane's Got A New Gun"  };
            string[] descriptions_b3 = { "Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store",
                "Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store",
                "Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store","Reach level {x} in the General Store"  };
            int[] goals_b3 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 2, 8 and 15 sit at goals 3, 19 and 116.
            trophies.Add(2, "Bronze");
            trophies.Add(8, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b3,
                descriptions: descriptions_b3,
                goals: goals_b3,
                trophies: trophies,
                progressRewards: new double[20] { 99,243,407,632,893,1203,1551,1936,2351,2789,3241,3700,4156,4601,5026,5424,5788,6112,6391,6621 }
                );

            //Business_4_Tycoon  - 22
            ach = AchievementsDict[AchievementIds.Business_4_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_4_Tycoon;
            string[] titles_b4 = { "Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses",
                "Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses",
                "Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses","Beer For My Horses"  };
            string[] descriptions_b4 = { "Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery",
                "Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery",
                "Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery","Reach level {x} in the Livery"  };
            int[] goals_b4 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 5 and 13 sit at goals 2, 8 and 70.
            trophies.Add(1, "Bronze");
            trophies.Add(5, "Silver");
            trophies.Add(13, "Gold");

            // The smallest final reward among the businesses, 4332.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b4,
                descriptions: descriptions_b4,
                goals: goals_b4,
                trophies: trophies,
                progressRewards: new double[20] { 99,204,362,545,767,1015,1289,1582,1887,2199,2509,2812,3100,3368,3611,3824,4004,4150,4259,4332 }
                );

            //Business_5_Tycoon  - 23
            ach = AchievementsDict[AchievementIds.Business_5_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_5_Tycoon;
            string[] titles_b5 = { "A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be",
                "A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be",
                "A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be","A Better Place To Be"  };
            string[] descriptions_b5 = { "Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon",
                "Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon",
                "Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon","Reach level {x} in the Saloon"  };
            int[] goals_b5 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 6 and 14 sit at goals 2, 11 and 90. Business_7 and Business_9 use the same
            // keys.
            trophies.Add(1, "Bronze");
            trophies.Add(6, "Silver");
            trophies.Add(14, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b5,
                descriptions: descriptions_b5,
                goals: goals_b5,
                trophies: trophies,
                progressRewards: new double[20] { 99,210,369,558,786,1043,1328,1634,1955,2284,2614,2938,3249,3540,3806,4043,4246,4413,4542,4633 }
                );

            //Business_6_Tycoon  - 24
            ach = AchievementsDict[AchievementIds.Business_6_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_6_Tycoon;
            string[] titles_b6 = { "Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel",
                "Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel",
                "Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel","Fire And Steel"  };
            string[] descriptions_b6 = { "Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop",
                "Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop",
                "Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop","Reach level {x} in the Blacksmith Shop"  };
            int[] goals_b6 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 7 and 14 sit at goals 2, 14 and 90.
            trophies.Add(1, "Bronze");
            trophies.Add(7, "Silver");
            trophies.Add(14, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b6,
                descriptions: descriptions_b6,
                goals: goals_b6,
                trophies: trophies,
                progressRewards: new double[20] { 99,229,391,601,848,1135,1456,1807,2180,2570,2968,3366,3757,4132,4484,4807,5096,5345,5552,5715 }
                );

            //Business_7_Tycoon  - 25
            ach = AchievementsDict[AchievementIds.Business_7_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_7_Tycoon;
            string[] titles_b7 = { "My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules",
                "My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules",
                "My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules","My Hotel, My Rules"  };
            string[] descriptions_b7 = { "Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel",
                "Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel",
                "Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel","Reach level {x} in the Hotel"  };
            int[] goals_b7 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Same tiers as Business_5: goals 2, 11 and 90.
            trophies.Add(1, "Bronze");
            trophies.Add(6, "Silver");
            trophies.Add(14, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b7,
                descriptions: descriptions_b7,
                goals: goals_b7,
                trophies: trophies,
                progressRewards: new double[20] { 99,223,384,587,827,1104,1412,1747,2102,2470,2844,3215,3577,3921,4242,4533,4790,5009,5187,5322 }
                );

            //Business_8_Tycoon  - 26
            ach = AchievementsDict[AchievementIds.Business_8_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_8_Tycoon;
            string[] titles_b8 = { "Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On",
                "Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On",
                "Life Goes On","Life Goes On","Life Goes On","Life Goes On","Life Goes On"  };
            string[] descriptions_b8 = { "Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home",
                "Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home",
                "Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home","Reach level {x} in the Funeral Home"  };
            int[] goals_b8 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 7 and 15 sit at goals 2, 14 and 116.
            trophies.Add(1, "Bronze");
            trophies.Add(7, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b8,
                descriptions: descriptions_b8,
                goals: goals_b8,
                trophies: trophies,
                progressRewards: new double[20] { 99,236,399,616,870,1168,1502,1869,2262,2675,3099,3526,3948,4356,4743,5101,5425,5709,5950,6144 }
                );

            //Business_9_Tycoon  - 27
            ach = AchievementsDict[AchievementIds.Business_9_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_9_Tycoon;
            string[] titles_b9 = { "Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect",
                "Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect",
                "Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect","Placebo Effect"  };
            string[] descriptions_b9 = { "Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business",
                "Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business",
                "Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business","Reach level {x} in the Snake Oil Business"  };
            int[] goals_b9 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Same tiers as Business_5: goals 2, 11 and 90.
            trophies.Add(1, "Bronze");
            trophies.Add(6, "Silver");
            trophies.Add(14, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b9,
                descriptions: descriptions_b9,
                goals: goals_b9,
                trophies: trophies,
                progressRewards: new double[20] { 99,225,386,591,834,1115,1428,1769,2131,2507,2890,3272,3644,4000,4333,4636,4905,5135,5324,5470 }
                );

            //Business_10_Tycoon  - 28
            ach = AchievementsDict[AchievementIds.Business_10_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_10_Tycoon;
            string[] titles_b10 = { "Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living",
                "Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living",
                "Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living","Cows Make A Living"  };
            string[] descriptions_b10 = { "Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch",
                "Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch",
                "Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch","Reach level {x} in the Cattle Ranch" };
            int[] goals_b10 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 0, 5 and 13 sit at goals 1, 8 and 70, so Bronze comes with the first level-up
            // stage.
            trophies.Add(0, "Bronze");
            trophies.Add(5, "Silver");
            trophies.Add(13, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b10,
                descriptions: descriptions_b10,
                goals: goals_b10,
                trophies: trophies,
                progressRewards: new double[20] { 99,193,349,521,732,963,1218,1486,1764,2043,2319,2584,2833,3060,3262,3435,3577,3686,3762,3805 }
                );

            //Business_11_Tycoon  - 29
            ach = AchievementsDict[AchievementIds.Business_11_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_11_Tycoon;
            string[] titles_b11 = { "In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill",
                "In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill",
                "In For The Kill","In For The Kill","In For The Kill","In For The Kill","In For The Kill"  };
            string[] descriptions_b11 = { "Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting",
                "Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting",
                "Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting","Reach level {x} in the Bounty Hunting"  };
            int[] goals_b11 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 2, 8 and 16 sit at goals 3, 19 and 149. Business_12 uses the same keys.
            trophies.Add(2, "Bronze");
            trophies.Add(8, "Silver");
            trophies.Add(16, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b11,
                descriptions: descriptions_b11,
                goals: goals_b11,
                trophies: trophies,
                progressRewards: new double[20] { 99,255,421,659,933,1263,1635,2052,2503,2985,3487,4002,4520,5031,5526,5996,6433,6830,7180,7479 }
                );

            //Business_12_Tycoon  - 30
            ach = AchievementsDict[AchievementIds.Business_12_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_12_Tycoon;
            string[] titles_b12 = { "Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind",
                "Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind",
                "Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind","Faster Than The Wind"  };
            string[] descriptions_b12 = { "Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express",
                "Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express",
                "Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express","Reach level {x} in the Pony Express"  };
            int[] goals_b12 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            trophies.Add(2, "Bronze");
            trophies.Add(8, "Silver");
            trophies.Add(16, "Gold");

            // The same reward list as Business_1_Tycoon.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b12,
                descriptions: descriptions_b12,
                goals: goals_b12,
                trophies: trophies,
                progressRewards: new double[20] { 99,251,416,649,918,1241,1604,2009,2446,2911,3394,3887,4381,4866,5334,5776,6184,6552,6874,7145 }
                );

            //Business_13_Tycoon  - 31
            ach = AchievementsDict[AchievementIds.Business_13_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_13_Tycoon;
            string[] titles_b13 = { "What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought",
                "What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought",
                "What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought","What Hath God Wrought"  };
            string[] descriptions_b13 = { "Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office",
                "Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office",
                "Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office","Reach level {x} in the Telegraph Office"  };
            int[] goals_b13 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 2, 7 and 15 sit at goals 3, 14 and 116.
            trophies.Add(2, "Bronze");
            trophies.Add(7, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b13,
                descriptions: descriptions_b13,
                goals: goals_b13,
                trophies: trophies,
                progressRewards: new double[20] { 99,238,401,620,876,1177,1514,1885,2283,2701,3131,3565,3994,4410,4805,5171,5503,5795,6043,6244 }
                );

            //Business_14_Tycoon  - 32
            ach = AchievementsDict[AchievementIds.Business_14_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_14_Tycoon;
            string[] titles_b14 = { "Overland Express","Overland Express","Overland Express","Overland Express","Overland Express","Overland Express","Overland Express",
                "Overland Express","Overland Express","Overland Express","Overland Express","Overland Express","Overland Express","Overland Express","Overland Express",
                "Overland Express","Overland Express","Overland Express","Overland Express","Overland Express"  };
            string[] descriptions_b14 = { "Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service",
                "Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service",
                "Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service","Reach level {x} in the Stagecoach Service"  };
            int[] goals_b14 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 2, 9 and 16 sit at goals 3, 25 and 149.
            trophies.Add(2, "Bronze");
            trophies.Add(9, "Silver");
            trophies.Add(16, "Gold");

            // The same reward list as Business_18_Tycoon.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b14,
                descriptions: descriptions_b14,
                goals: goals_b14,
                trophies: trophies,
                progressRewards: new double[20] { 99,258,425,666,943,1278,1656,2079,2539,3030,3543,4070,4601,5126,5636,6122,6575,6988,7354,7668 }
                );

            //Business_15_Tycoon  - 33
            ach = AchievementsDict[AchievementIds.Business_15_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_15_Tycoon;
            string[] titles_b15 = { "Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer",
                "Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer",
                "Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer","Steamer Beamer"  };
            string[] descriptions_b15 = { "Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business",
                "Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business",
                "Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business","Reach level {x} in the Steamboat Business"  };
            int[] goals_b15 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 1, 7 and 15 sit at goals 2, 14 and 116.
            trophies.Add(1, "Bronze");
            trophies.Add(7, "Silver");
            trophies.Add(15, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b15,
                descriptions: descriptions_b15,
                goals: goals_b15,
                trophies: trophies,
                progressRewards: new double[20] { 99,241,405,627,886,1192,1535,1914,2321,2750,3192,3640,4084,4516,4927,5311,5660,5969,6234,6451 }
                );

            //Business_16_Tycoon  - 34
            ach = AchievementsDict[AchievementIds.Business_16_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_16_Tycoon;
            string[] titles_b16 = { "Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza",
                "Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza",
                "Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza","Gambling Extravaganza"  };
            string[] descriptions_b16 = { "Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall",
                "Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall",
                "Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall","Reach level {x} in the Gambling Hall"  };
            int[] goals_b16 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318  };
            trophies = new Dictionary<int, string>();
            // Keys 2, 9 and 17 sit at goals 3, 25 and 192.
            trophies.Add(2, "Bronze");
            trophies.Add(9, "Silver");
            trophies.Add(17, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b16,
                descriptions: descriptions_b16,
                goals: goals_b16,
                trophies: trophies,
                progressRewards: new double[20] { 99,258,425,666,944,1280,1659,2084,2546,3040,3556,4087,4622,5152,5667,6158,6616,7034,7405,7724 }
                );

            //Business_17_Tycoon  - 35
            ach = AchievementsDict[AchievementIds.Business_17_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_17_Tycoon;
            string[] titles_b17 = { "Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy",
                "Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy",
                "Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy","Material Cowboy"  };
            string[] descriptions_b17 = { "Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank",
                "Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank",
                "Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank","Reach level {x} in the Bank"  };
            int[] goals_b17 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318  };
            trophies = new Dictionary<int, string>();
            // Keys 3, 10 and 17 sit at goals 4, 32 and 192. Business_19 uses the same keys.
            trophies.Add(3, "Bronze");
            trophies.Add(10, "Silver");
            trophies.Add(17, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b17,
                descriptions: descriptions_b17,
                goals: goals_b17,
                trophies: trophies,
                progressRewards: new double[20] { 99,267,435,686,973,1323,1720,2167,2656,3181,3734,4306,4886,5465,6032,6578,7092,7567,7995,8369 }
                );

            //Business_18_Tycoon  - 36
            ach = AchievementsDict[AchievementIds.Business_18_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_18_Tycoon;
            string[] titles_b18 = { "Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul",
                "Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul",
                "Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul","Black Gold Soul"  };
            string[] descriptions_b18 = { "Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well",
                "Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well",
                "Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well","Reach level {x} in the Drake Well"  };
            int[] goals_b18 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318 };
            trophies = new Dictionary<int, string>();
            // Keys 3, 9 and 17 sit at goals 4, 25 and 192.
            trophies.Add(3, "Bronze");
            trophies.Add(9, "Silver");
            trophies.Add(17, "Gold");

            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b18,
                descriptions: descriptions_b18,
                goals: goals_b18,
                trophies: trophies,
                progressRewards: new double[20] { 99,258,425,666,943,1278,1656,2079,2539,3030,3543,4070,4601,5126,5636,6122,6575,6988,7354,7668 }
                );

            //Business_19_Tycoon  - 37
            ach = AchievementsDict[AchievementIds.Business_19_Tycoon] as AchievementDataDouble;

            i = (int)AchievementIds.Business_19_Tycoon;
            string[] titles_b19 = { "A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza",
                "A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza",
                "A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza","A Digger's Bonanza"  };
            string[] descriptions_b19 = { "Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine",
                "Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine",
                "Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine","Reach level {x} in the Goldmine"  };
            int[] goals_b19 = { 1, 2, 3, 4, 6, 8, 11, 14, 19, 25, 32, 42, 54, 70, 90, 116, 149, 192, 247, 318  };
            trophies = new Dictionary<int, string>();
            // Keys 3, 10 and 17 sit at goals 4, 32 and 192.
            trophies.Add(3, "Bronze");
            trophies.Add(10, "Silver");
            trophies.Add(17, "Gold");

            // The last Setup call. Any enum member without a block like this keeps whatever state
            // the AchievementDataDouble constructor gave it.
            ach.Setup(
                achievementId: (AchievementIds)i,
                titles: titles_b19,
                descriptions: descriptions_b19,
                goals: goals_b19,
                trophies: trophies,
                progressRewards: new double[20] { 99,272,441,698,991,1351,1759,2222,2729,3277,3856,4457,5071,5686,6292,6879,7436,7954,8425,8841 }
                );
        }

        /// <summary>
        /// Merges saved progress into the objects created by the constructor instead of replacing
        /// them. That keeps the stage, claim and trophy callbacks attached and keeps the
        /// Achievements array pointing at the same instances. A null array is allowed and only
        /// leads to the recount.
        /// </summary>
        public void LoadAchievements(AchievementDataDouble[] newAchievements){

            if(newAchievements != null){
                foreach (AchievementDataDouble newAcv in newAchievements)
                {

                    // Each saved entry is matched by its Id. Every defined AchievementIds value is
                    // a key, so any defined Id resolves. A value outside the enum throws
                    // KeyNotFoundException, and each element has to be non-null for .Id to be
                    // read. Achievements missing from the saved array keep their current state.
                    AchievementsDict[newAcv.Id].LoadProgress(newAcv);
                }            
            }
            // Runs once after every entry is loaded, so the totals and the Perfectionist progress
            // reflect the saved data even when loading raises no stage event.
            checkStages();
        }

        /// <summary>
        /// Throws KeyNotFoundException only for a value outside the enum. Returns the live object,
        /// so changes made through it are seen by the manager.
        /// </summary>
        public IAchievementData GetAchievement(AchievementIds achId){
            
            return AchievementsDict[achId];
        }

        /// <summary>
        /// Concatenates reached trophies in Achievements array order. Returns an empty list when
        /// nothing is reached yet.
        /// </summary>
        public List<TrophyInfo> GetTrophiesEarned(){
            List<TrophyInfo> result = new List<TrophyInfo>();
            // The loop counter is a byte. This works while Achievements has at most 255 entries;
            // at 256 the counter would wrap to 0 and the loop would never end.
            for (byte i = 0; i < Achievements.Length; i++)
            {

                result.AddRange(Achievements[i].GetTrophiesReached());
            }
            return result;
        }

        /// <summary>
        /// Same walk as GetTrophiesEarned, but over every defined trophy, reached or not. The same
        /// 255-entry limit applies to the byte counter.
        /// </summary>
        public List<TrophyInfo> GetTrophiesAll(){
            List<TrophyInfo> result = new List<TrophyInfo>();
            for (byte i = 0; i < Achievements.Length; i++)
            {
                result.AddRange(Achievements[i].GetTrophiesAll());
            }
            return result;
        }

        void initGooglePlay_Achievements(){
            //TAP ACHIEVEMENTS
            AchievementsGooglePlayDict.Add(AchievementIds.Tap_Achievements,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_NET_WORTH
            AchievementsGooglePlayDict.Add(AchievementIds.Businesses_Net_Worth,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //POCKET_PIANO
            AchievementsGooglePlayDict.Add(AchievementIds.Piano_Player,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESSMAN
            AchievementsGooglePlayDict.Add(AchievementIds.Businessman,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //TOWN_MARSHAL [ JUSTICE_COMES_TO_DODGE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Town_Marshal,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_FOUNDER [ THAT'S_HOW_THE_WEST_WAS_WON ]
            AchievementsGooglePlayDict.Add(AchievementIds.Great_Founder,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_FAMILY [ BIG_HOUSE_ON_THE_PRAIRIE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Great_Family,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //CARDS_COLLECTED [ ALL_OF_A_KIND ]
            AchievementsGooglePlayDict.Add(AchievementIds.Cards_Collected,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //UNIQUE_CARDS_COLLECTED [ FINE_CARD_STUD ]
            AchievementsGooglePlayDict.Add(AchievementIds.Unique_Cards_Collected,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_LEADER [ WESTWARD_EXPANSION ]
            AchievementsGooglePlayDict.Add(AchievementIds.Great_Leader,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //MAYOR [ HOME_SWEET_HOME ]
            AchievementsGooglePlayDict.Add(AchievementIds.Mayor,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //FACEBOOK [ THE_TYCOON_SOCIAL_CLUB ]
            AchievementsGooglePlayDict.Add(AchievementIds.Facebook,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BELRITIA_LIKE
            AchievementsGooglePlayDict.Add(AchievementIds.Belritia_Like,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //ALWAYS_HERE [ TO_YOU_I_WILL_ALWAYS_RETURN ]
            AchievementsGooglePlayDict.Add(AchievementIds.Always_Here,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //PERFECTIONIST [ FOR_A_FEW_ACHIEVEMENTS_MORE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Perfectionist,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //COLLATERAL_DAMAGE_SPECIALIST [ LEGENDS_OF_THE_FALL ]
            AchievementsGooglePlayDict.Add(AchievementIds.Collateral_Damage_Specialist,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //TREASURY_MANAGER [ A_TAPFUL_OF_DOLLARS ]
            AchievementsGooglePlayDict.Add(AchievementIds.Treasury_Manager,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //ADVERTISING [ EAGLE_EYE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Advertising,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_0_TYCOON [ POTTY_PALOOZA ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_0_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_1_TYCOON [ A_ROOTIN'_TOOTIN'_SHAVE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_1_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_2_TYCOON [ STARCH_HOOPLA ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_2_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_3_TYCOON [ JANE'S_GOT_A_NEW_GUN ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_3_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_4_TYCOON [ BEER_FOR_MY_HORSES ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_4_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_5_TYCOON [ A_BETTER_PLACE_TO_BE ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_5_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_6_TYCOON [ FIRE_AND_STEEL ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_6_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_7_TYCOON [ MY_HOTEL,_MY_RULES ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_7_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_8_TYCOON [ LIFE_GOES_ON ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_8_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_9_TYCOON [ PLACEBO_EFFECT ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_9_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_10_TYCOON [ COWS_MAKE_A_LIVING ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_10_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_11_TYCOON [ IN_FOR_THE_KILL ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_11_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_12_TYCOON [ FASTER_THAN_THE_WIND ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_12_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_13_TYCOON [ WHAT_HATH_GOD_WROUGHT ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_13_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_14_TYCOON [ OVERLAND_EXPRESS ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_14_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_15_TYCOON [ STEAMER_BEAMER ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_15_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_16_TYCOON [ GAMBLING_EXTRAVAGANZA ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_16_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_17_TYCOON [ MATERIAL_COWBOY ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_17_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_18_TYCOON [ BLACK_GOLD_SOUL ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_18_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_19_TYCOON [ A_DIGGER'S_BONANZA ]
            AchievementsGooglePlayDict.Add(AchievementIds.Business_19_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

        }

        void initIOS_Achievements(){
            
            //TAP ACHIEVEMENTS
            AchievementsIOSDict.Add(AchievementIds.Tap_Achievements,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_NET_WORTH
            AchievementsIOSDict.Add(AchievementIds.Businesses_Net_Worth,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //POCKET_PIANO
            AchievementsIOSDict.Add(AchievementIds.Piano_Player,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESSMAN
            AchievementsIOSDict.Add(AchievementIds.Businessman,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //TOWN_MARSHAL [ JUSTICE_COMES_TO_DODGE ]
            AchievementsIOSDict.Add(AchievementIds.Town_Marshal,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_FOUNDER [ THAT'S_HOW_THE_WEST_WAS_WON ]
            AchievementsIOSDict.Add(AchievementIds.Great_Founder,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_FAMILY [ BIG_HOUSE_ON_THE_PRAIRIE ]
            AchievementsIOSDict.Add(AchievementIds.Great_Family,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //CARDS_COLLECTED [ ALL_OF_A_KIND ]
            AchievementsIOSDict.Add(AchievementIds.Cards_Collected,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //UNIQUE_CARDS_COLLECTED [ FINE_CARD_STUD ]
            AchievementsIOSDict.Add(AchievementIds.Unique_Cards_Collected,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //GREAT_LEADER [ WESTWARD_EXPANSION ]
            AchievementsIOSDict.Add(AchievementIds.Great_Leader,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //MAYOR [ HOME_SWEET_HOME ]
            AchievementsIOSDict.Add(AchievementIds.Mayor,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //FACEBOOK [ THE_TYCOON_SOCIAL_CLUB ]
            AchievementsIOSDict.Add(AchievementIds.Facebook,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BELRITIA_LIKE
            AchievementsIOSDict.Add(AchievementIds.Belritia_Like,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //ALWAYS_HERE [ TO_YOU_I_WILL_ALWAYS_RETURN ]
            AchievementsIOSDict.Add(AchievementIds.Always_Here,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //PERFECTIONIST [ FOR_A_FEW_ACHIEVEMENTS_MORE ]
            AchievementsIOSDict.Add(AchievementIds.Perfectionist,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //COLLATERAL_DAMAGE_SPECIALIST [ LEGENDS_OF_THE_FALL ]
            AchievementsIOSDict.Add(AchievementIds.Collateral_Damage_Specialist,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //TREASURY_MANAGER [ A_TAPFUL_OF_DOLLARS ]
            AchievementsIOSDict.Add(AchievementIds.Treasury_Manager,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //ADVERTISING [ EAGLE_EYE ]
            AchievementsIOSDict.Add(AchievementIds.Advertising,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_0_TYCOON [ POTTY_PALOOZA ]
            AchievementsIOSDict.Add(AchievementIds.Business_0_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_1_TYCOON [ A_ROOTIN'_TOOTIN'_SHAVE ]
            AchievementsIOSDict.Add(AchievementIds.Business_1_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_2_TYCOON [ STARCH_HOOPLA ]
            AchievementsIOSDict.Add(AchievementIds.Business_2_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_3_TYCOON [ JANE'S_GOT_A_NEW_GUN ]
            AchievementsIOSDict.Add(AchievementIds.Business_3_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_4_TYCOON [ BEER_FOR_MY_HORSES ]
            AchievementsIOSDict.Add(AchievementIds.Business_4_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_5_TYCOON [ A_BETTER_PLACE_TO_BE ]
            AchievementsIOSDict.Add(AchievementIds.Business_5_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_6_TYCOON [ FIRE_AND_STEEL ]
            AchievementsIOSDict.Add(AchievementIds.Business_6_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_7_TYCOON [ MY_HOTEL,_MY_RULES ]
            AchievementsIOSDict.Add(AchievementIds.Business_7_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_8_TYCOON [ LIFE_GOES_ON ]
            AchievementsIOSDict.Add(AchievementIds.Business_8_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_9_TYCOON [ PLACEBO_EFFECT ]
            AchievementsIOSDict.Add(AchievementIds.Business_9_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_10_TYCOON [ COWS_MAKE_A_LIVING ]
            AchievementsIOSDict.Add(AchievementIds.Business_10_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_11_TYCOON [ IN_FOR_THE_KILL ]
            AchievementsIOSDict.Add(AchievementIds.Business_11_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_12_TYCOON [ FASTER_THAN_THE_WIND ]
            AchievementsIOSDict.Add(AchievementIds.Business_12_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_13_TYCOON [ WHAT_HATH_GOD_WROUGHT ]
            AchievementsIOSDict.Add(AchievementIds.Business_13_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_14_TYCOON [ OVERLAND_EXPRESS ]
            AchievementsIOSDict.Add(AchievementIds.Business_14_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_15_TYCOON [ STEAMER_BEAMER ]
            AchievementsIOSDict.Add(AchievementIds.Business_15_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_16_TYCOON [ GAMBLING_EXTRAVAGANZA ]
            AchievementsIOSDict.Add(AchievementIds.Business_16_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_17_TYCOON [ MATERIAL_COWBOY ]
            AchievementsIOSDict.Add(AchievementIds.Business_17_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_18_TYCOON [ BLACK_GOLD_SOUL ]
            AchievementsIOSDict.Add(AchievementIds.Business_18_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });

            //BUSINESS_19_TYCOON [ A_DIGGER'S_BONANZA ]
            AchievementsIOSDict.Add(AchievementIds.Business_19_Tycoon,new Dictionary<string, string>{ {"Gold", "temp_id"},{"Silver","temp_id"},{"Bronze","temp_id"} });
        }

        /// <summary>
        /// Called from the constructor. Dictionary.Add throws ArgumentException on an existing key,
        /// so calling this public method a second time on the same instance fails at the first
        /// entry. Achievements with one stage map only "Gold", matching their single trophy.
        /// </summary>
        public void Init_Platform_Achievement_IDs()
        {
            //TAP ACHIEVEMENTS
            AchievementsID_Dict.Add(AchievementIds.Tap_Achievements, new Dictionary<string, string> { { "Bronze", "YOUR_GPGS_ID_TAP_ACHIEVEMENTS_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_TAP_ACHIEVEMENTS_SILVER" }, { "Gold", "YOUR_GPGS_ID_TAP_ACHIEVEMENTS_GOLD" } });

            //BUSINESS_NET_WORTH
            AchievementsID_Dict.Add(AchievementIds.Businesses_Net_Worth,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESSES_NET_WORTH_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESSES_NET_WORTH_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESSES_NET_WORTH_GOLD" } });

            //POCKET_PIANO
            AchievementsID_Dict.Add(AchievementIds.Piano_Player,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_PIANO_PLAYER_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_PIANO_PLAYER_SILVER" },{ "Gold", "YOUR_GPGS_ID_PIANO_PLAYER_GOLD" } });

            //BUSINESSMAN
            AchievementsID_Dict.Add(AchievementIds.Businessman,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESSMAN_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESSMAN_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESSMAN_GOLD" } });

            //TOWN_MARSHAL [ JUSTICE_COMES_TO_DODGE ]
            AchievementsID_Dict.Add(AchievementIds.Town_Marshal,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_TOWN_MARSHAL_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_TOWN_MARSHAL_SILVER" },{ "Gold", "YOUR_GPGS_ID_TOWN_MARSHAL_GOLD" } });

            //GREAT_FOUNDER [ THAT'S_HOW_THE_WEST_WAS_WON ]
            AchievementsID_Dict.Add(AchievementIds.Great_Founder,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_GREAT_FOUNDER_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_GREAT_FOUNDER_SILVER" },{ "Gold", "YOUR_GPGS_ID_GREAT_FOUNDER_GOLD" } });

            //GREAT_FAMILY [ BIG_HOUSE_ON_THE_PRAIRIE ]
            AchievementsID_Dict.Add(AchievementIds.Great_Family,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_GREAT_FAMILY_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_GREAT_FAMILY_SILVER" },{ "Gold", "YOUR_GPGS_ID_GREAT_FAMILY_GOLD" } });

            //CARDS_COLLECTED [ ALL_OF_A_KIND ]
            AchievementsID_Dict.Add(AchievementIds.Cards_Collected,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_CARDS_COLLECTED_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_CARDS_COLLECTED_SILVER" },{ "Gold", "YOUR_GPGS_ID_CARDS_COLLECTED_GOLD" } });

            //UNIQUE_CARDS_COLLECTED [ FINE_CARD_STUD ]
            AchievementsID_Dict.Add(AchievementIds.Unique_Cards_Collected,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_UNIQUE_CARDS_COLLECTED_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_UNIQUE_CARDS_COLLECTED_SILVER" },{ "Gold", "YOUR_GPGS_ID_UNIQUE_CARDS_COLLECTED_GOLD" } });

            //GREAT_LEADER [ WESTWARD_EXPANSION ]
            AchievementsID_Dict.Add(AchievementIds.Great_Leader,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_GREAT_LEADER_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_GREAT_LEADER_SILVER" },{ "Gold", "YOUR_GPGS_ID_GREAT_LEADER_GOLD" } });

            //MAYOR [ HOME_SWEET_HOME ]
            AchievementsID_Dict.Add(AchievementIds.Mayor,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_MAYOR_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_MAYOR_SILVER" },{ "Gold", "YOUR_GPGS_ID_MAYOR_GOLD" } });

            //FACEBOOK [ THE_TYCOON_SOCIAL_CLUB ]
            AchievementsID_Dict.Add(AchievementIds.Facebook,new Dictionary<string, string>{ { "Gold", "YOUR_GPGS_ID_FACEBOOK_GOLD" } });

            //BELRITIA_LIKE
            AchievementsID_Dict.Add(AchievementIds.Belritia_Like,new Dictionary<string, string>{ { "Gold", "YOUR_GPGS_ID_DEVELOPER_LIKE_GOLD" } });

            //ALWAYS_HERE [ TO_YOU_I_WILL_ALWAYS_RETURN ]
            AchievementsID_Dict.Add(AchievementIds.Always_Here,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_ALWAYS_HERE_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_ALWAYS_HERE_SILVER" },{ "Gold", "YOUR_GPGS_ID_ALWAYS_HERE_GOLD" } });

            //PERFECTIONIST [ FOR_A_FEW_ACHIEVEMENTS_MORE ]
            AchievementsID_Dict.Add(AchievementIds.Perfectionist,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_PERFECTIONIST_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_PERFECTIONIST_SILVER" },{ "Gold", "YOUR_GPGS_ID_PERFECTIONIST_GOLD" } });

            //COLLATERAL_DAMAGE_SPECIALIST [ LEGENDS_OF_THE_FALL ]
            AchievementsID_Dict.Add(AchievementIds.Collateral_Damage_Specialist,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_COLLATERAL_DAMAGE_SPECIALIST_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_COLLATERAL_DAMAGE_SPECIALIST_SILVER" },{ "Gold", "YOUR_GPGS_ID_COLLATERAL_DAMAGE_SPECIALIST_GOLD" } });

            //TREASURY_MANAGER [ A_TAPFUL_OF_DOLLARS ]
            AchievementsID_Dict.Add(AchievementIds.Treasury_Manager,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_TREASURY_MANAGER_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_TREASURY_MANAGER_SILVER" },{ "Gold", "YOUR_GPGS_ID_TREASURY_MANAGER_GOLD" } });

            //ADVERTISING [ EAGLE_EYE ]
            AchievementsID_Dict.Add(AchievementIds.Advertising,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_ADVERTISING_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_ADVERTISING_SILVER" },{ "Gold", "YOUR_GPGS_ID_ADVERTISING_GOLD" } });

            //BUSINESS_0_TYCOON [ POTTY_PALOOZA ]
            AchievementsID_Dict.Add(AchievementIds.Business_0_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_0_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_0_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_0_TYCOON_GOLD" } });

            //BUSINESS_1_TYCOON [ A_ROOTIN'_TOOTIN'_SHAVE ]
            AchievementsID_Dict.Add(AchievementIds.Business_1_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_1_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_1_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_1_TYCOON_GOLD" } });

            //BUSINESS_2_TYCOON [ STARCH_HOOPLA ]
            AchievementsID_Dict.Add(AchievementIds.Business_2_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_2_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_2_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_2_TYCOON_GOLD" } });

            //BUSINESS_3_TYCOON [ JANE'S_GOT_A_NEW_GUN ]
            AchievementsID_Dict.Add(AchievementIds.Business_3_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_3_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_3_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_3_TYCOON_GOLD" } });

            //BUSINESS_4_TYCOON [ BEER_FOR_MY_HORSES ]
            AchievementsID_Dict.Add(AchievementIds.Business_4_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_4_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_4_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_4_TYCOON_GOLD" } });

            //BUSINESS_5_TYCOON [ A_BETTER_PLACE_TO_BE ]
            AchievementsID_Dict.Add(AchievementIds.Business_5_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_5_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_5_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_5_TYCOON_GOLD" } });

            //BUSINESS_6_TYCOON [ FIRE_AND_STEEL ]
            AchievementsID_Dict.Add(AchievementIds.Business_6_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_6_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_6_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_6_TYCOON_GOLD" } });

            //BUSINESS_7_TYCOON [ MY_HOTEL,_MY_RULES ]
            AchievementsID_Dict.Add(AchievementIds.Business_7_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_7_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_7_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_7_TYCOON_GOLD" } });

            //BUSINESS_8_TYCOON [ LIFE_GOES_ON ]
            AchievementsID_Dict.Add(AchievementIds.Business_8_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_8_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_8_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_8_TYCOON_GOLD" } });

            //BUSINESS_9_TYCOON [ PLACEBO_EFFECT ]
            AchievementsID_Dict.Add(AchievementIds.Business_9_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_9_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_9_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_9_TYCOON_GOLD" } });

            //BUSINESS_10_TYCOON [ COWS_MAKE_A_LIVING ]
            AchievementsID_Dict.Add(AchievementIds.Business_10_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_10_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_10_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_10_TYCOON_GOLD" } });

            //BUSINESS_11_TYCOON [ IN_FOR_THE_KILL ]
            AchievementsID_Dict.Add(AchievementIds.Business_11_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_11_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_11_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_11_TYCOON_GOLD" } });

            //BUSINESS_12_TYCOON [ FASTER_THAN_THE_WIND ]
            AchievementsID_Dict.Add(AchievementIds.Business_12_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_12_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_12_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_12_TYCOON_GOLD" } });

            //BUSINESS_13_TYCOON [ WHAT_HATH_GOD_WROUGHT ]
            AchievementsID_Dict.Add(AchievementIds.Business_13_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_13_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_13_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_13_TYCOON_GOLD" } });

            //BUSINESS_14_TYCOON [ OVERLAND_EXPRESS ]
            AchievementsID_Dict.Add(AchievementIds.Business_14_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_14_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_14_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_14_TYCOON_GOLD" } });

            //BUSINESS_15_TYCOON [ STEAMER_BEAMER ]
            AchievementsID_Dict.Add(AchievementIds.Business_15_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_15_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_15_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_15_TYCOON_GOLD" } });

            //BUSINESS_16_TYCOON [ GAMBLING_EXTRAVAGANZA ]
            AchievementsID_Dict.Add(AchievementIds.Business_16_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_16_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_16_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_16_TYCOON_GOLD" } });

            //BUSINESS_17_TYCOON [ MATERIAL_COWBOY ]
            AchievementsID_Dict.Add(AchievementIds.Business_17_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_17_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_17_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_17_TYCOON_GOLD" } });

            //BUSINESS_18_TYCOON [ BLACK_GOLD_SOUL ]
            AchievementsID_Dict.Add(AchievementIds.Business_18_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_18_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_18_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_18_TYCOON_GOLD" } });

            //BUSINESS_19_TYCOON [ A_DIGGER'S_BONANZA ]
            AchievementsID_Dict.Add(AchievementIds.Business_19_Tycoon,new Dictionary<string, string>{ { "Bronze", "YOUR_GPGS_ID_BUSINESS_19_TYCOON_BRONZE" },
                { "Silver", "YOUR_GPGS_ID_BUSINESS_19_TYCOON_SILVER" },{ "Gold", "YOUR_GPGS_ID_BUSINESS_19_TYCOON_GOLD" } });
        }
    }
}
