/*
 * Weather-calculation map items built from save data register themselves in a shared static list,
 * then load their state through the base class.
 */
using IFSCL.Save;

namespace IFSCL
{
    public class RealWeatherCalculation : RealMapItem
    {
        public static System.Collections.Generic.List<RealMapItem> liste = new System.Collections.Generic.List<RealMapItem>();
        public override RealMapItemType GetItemType() => RealMapItemType.weatherCalculation;
        public static void LoadFromGameSave(IFSCL.Save.RealMapItemData _data)
        {
            // The reference is discarded because the constructor adds the instance to liste.
            new RealWeatherCalculation(_data);
        }
        public override string GetRandomIdentifier()
        {
            // Unity's integer Range excludes the maximum, so this yields 1111 to 9998, always four
            // digits.
            return UnityEngine.Random.Range(1111, 9999).ToString();
        }
        public override void Raz()
        {
            // The object cast makes this a reference comparison, bypassing any overloaded equality
            // operator.
            if ((object)attackTarget == this)
            {
                attackTarget = null;
            }
        }
        public RealWeatherCalculation(IFSCL.Save.RealMapItemData _data)
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            BasicLoad(_data);
        }
    }
}
