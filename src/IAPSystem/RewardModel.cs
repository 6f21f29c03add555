/*
 * Builds item-id-to-count reward dictionaries from the shared game JSON by resolving
 * slash-separated paths through App.GetTokenData. GetRewardDic reads the object found at a path
 * and, when bonus data is given, hands its result to GetAdditionalRewardDic, which merges in the
 * "extra" object found at the bonus path. The JSON root is captured once, when the class is first
 * initialized, so GameData.instance must already hold its data by then.
 */
using LitJson;
using System.Collections.Generic;

namespace IAPSystem
{
    public class RewardModel : IRewardModel
    {
        private const string AdditionalReward = "extra";
        private static readonly JsonData Data = GameData.instance.jsonData;

        public RewardModel()
        {
        }

        public Dictionary<int, int> GetRewardDic(string path, BonusLvlData bonusData = null)
        {
            JsonData lvlData = IAPSystem.UnitTest.App.GetTokenData(Data, path);

            var result = new Dictionary<int, int>();
            // A missing path or an array node yields an empty dictionary rather than null.
            if (lvlData == null || lvlData.IsArray)
            {
                return result;    
            }

            // Keys or values that do not parse as integers are skipped silently, so
            // {"3":"2","x":1} gives {3:2}.
            foreach (string key in lvlData.Keys)
            {
                var convSuccessKey = int.TryParse(key, out var itemId);
                if (!convSuccessKey)
                    continue;

                var value = lvlData[key].ToString();
                var convSuccessVal = int.TryParse(value, out var count);
                if (!convSuccessVal)
                    continue;
                
                result.Add(itemId, count);
            }

            if (bonusData != null)
                result = GetAdditionalRewardDic(bonusData.SidPath, result);
            
            return result;
        }

        /// <summary>
        /// Mutates curReward in place and returns the same instance; unlike GetRewardDic, int.Parse
        /// here throws on a non-numeric key or value.
        /// </summary>
        public Dictionary<int, int> GetAdditionalRewardDic(string path, Dictionary<int, int> curReward)
        {
            JsonData lvlData = IAPSystem.UnitTest.App.GetTokenData(Data, path);

            if (lvlData == null || !lvlData.Keys.Contains(AdditionalReward))
            {
                return curReward;
            }

            JsonData extraReward = lvlData[AdditionalReward];
            if (extraReward == null || extraReward.Keys == null)
            {
                return curReward;
            }

            foreach (string key in extraReward.Keys)
            {
                var itemId = int.Parse(key);
                JsonData valueData = extraReward[key];
                if (valueData == null)
                    continue;
                
                var value = valueData.ToString();
                var count = int.Parse(value);

                // Counts for an id already present are summed: {5:2} merged with extra
                // {"5":3,"7":1} becomes {5:5,7:1}.
                if (curReward.ContainsKey(itemId))
                {
                    curReward[itemId] += count;
                }
                else
                {
                    curReward[itemId] = count;
                }
            }
            return curReward;
        }
    }


    /// <summary>
    /// Only carries the path whose "extra" node GetRewardDic merges.
    /// </summary>
    public class BonusLvlData
    {
        public BonusLvlData()
        {
            
        }
        public BonusLvlData(string path)
        {
            SidPath = path;
        }
        public string SidPath { get; set; }
    }
}
