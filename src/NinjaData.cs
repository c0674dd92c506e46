/*
 * Asset table that describes each ninja by id. It holds a name and display texts, unlock
 * conditions (type, level, boss number, ads), a gold price and an in-app price. It also holds
 * gameplay values such as perfect bonus, limit time, slow bonus, coin bonus, heal and drop.
 */
using System.Collections.Generic;
using UnityEngine;

public class NinjaData : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        public string ninjaName;
        public string bonusText;
        public string HpText;
        public string UnlockText;
        public string UnlockType; 
        public int UnlockLevel;
        public int UnlockBossNo;
        public int UnlockAds;
        public int perfectissenNo;
        public int goldPrice;
        public float inappPrice;
        public int perfectBonus;
        public float limitTime;
        public float slowBonus;
        public int coinBonus;
        public float heal;
        public float drop;
    }

    public List<Attribute> list = new List<Attribute>();

}
