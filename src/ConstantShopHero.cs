/*
 * Groups shared read-only values: hero names, power, cost and reward numbers under
 * ConstantShopHero, and under GlobalData the storage key strings and player-facing messages for
 * purchases, unlocks and rewards.
 */
using UnityEngine;

public class UIConstant{
    public class ConstantShopHero{
        public static readonly string nameGoku= "Son-Kuh";
        public static readonly string nameVegeta= "Bejita";
        public static readonly string nameTrunk = "Trunk";

        public static readonly int  powerGoku = 1000;
        public static readonly int  powerVegeta = 1000000;

        public static readonly int  costGoku = 2000;
        public static readonly int  costVegeta = 2000;

        public static readonly int  rewardLikeP = 500;

            
    }

    public class GlobalData{
        public static readonly string key_gold = "key_gold";
        public static readonly string key_gem= "key_gem";

        public static readonly string key_vipPoint= "pointVip";
        public static readonly string key_VipCurrent= "vipCurrent";

        public static readonly string buy_goldSuccess = "Your Purchase was successful";
        public static readonly string buy_goldFail = "Your Purchase was failed";
        public static readonly string notEnoughCoin = "You don't enough coin to active \n Click Shop to buy Coins \n or \n Click FREE to earn coins";
        public static readonly string comingSoon = "COMING SOON !";
        /// <summary>
        /// Static readonly initializers run once, when GlobalData's static fields are first
        /// initialized, so ConfigManager.instance must already be set then, and the level is
        /// captured at that moment and does not follow later changes to LvChar; for example LvChar
        /// 1 gives "SSJ 3".
        /// </summary>
        public static readonly string unlockFirst = "You Need Unlock SSJ " + (ConfigManager.instance.LvChar +2 ) + " First !";
        /// <summary>
        /// Same one-time capture with an offset of one: LvChar 1 gives "SSJ 2".
        /// </summary>
        public static readonly string buyTransformSuccess = "Congratulations!\n SSJ " + (ConfigManager.instance.LvChar +1 ) + " has Unlocked";

        public static readonly string RewardAchievementSuccess = "Congratulations! Your mission is completed ";

        public static readonly string RewardedVideo = "Congratulations! You're rewarded 200 coins!";

        public static readonly string NotifiKillVegetaFirst = "Fail! You need beat him at level 7 first!.";
        public static readonly string NeedBuyLvFirst = "You need buy SSJ 1 First !!!";

        public static readonly string idChar = "idChar";
        public static readonly string level= "level";

        public static readonly string rewardLikePage = "Thank you! You're rewarded 200 Coins !";

        public static readonly string chapterCurrent = "chapterCurrent";
        public static readonly string levelCurrent= "levelCurrent";
        public static readonly string levelPre= "levelPre";


    }
}
