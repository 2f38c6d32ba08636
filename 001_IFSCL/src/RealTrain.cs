/*
 * A train map item with a random four-digit identifier and a destination city, which adds itself
 * to its own static list when constructed.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public class RealTrain : RealMapItem
    {
        /// <summary>
        /// The registry used by RealMapItem's static helpers. It is typed as the base class so
        /// GetListByType can return it directly.
        /// </summary>
        public static List<RealMapItem> liste = new List<RealMapItem>();

        public string destination = "bordeaux";

        /// <summary>
        /// Registers itself first. With null data it draws a random identifier and destination;
        /// otherwise it copies both from the save.
        /// </summary>
        public RealTrain(RealMapItemTrainData _data = null)
        {
            if (!(liste.Contains(this)))
                liste.Add(this);

            BasicLoad(_data);
            if (_data == null)
            {
                destination = destinationList[Random.Range(0, destinationList.Length)];
            }
            else
            {
                destination = _data.destination;
            }
        }

        public override string GetRandomIdentifier()
        {
            return Random.Range(1111, 9999).ToString();
        }

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.train;
        }

        public override void Raz()
        {
            destination = "bordeaux";
            base.Raz();
        }

        /// <summary>
        /// A deactivated tower ends the train; Raz later sets ended back to false.
        /// </summary>
        public override void OnTowerDeactivated()
        {
            ended = true;
        }

        /// <summary>
        /// Empty overrides keep the base class's critical message from firing for trains.
        /// </summary>
        public override void ResetCountdown()
        {

        }

        public override void AlmostEndCountdown()
        {

        }

        private static readonly string[] destinationList =
        {
        "paris", "bordeaux", "lyon", "montpellier", "marseille", "toulouse", "nantes", "lille",  "nice", "rennes",
        "reims", "toulon", "grenoble",  "dijon", "saint-denis", "aix-en-provence", "nanterre","tours",  "limoges", "amiens",
         "roubaix", "poitiers"
    };

        /// <summary>
        /// The constructor adds the new train to liste, which keeps it alive.
        /// </summary>
        public static void LoadFromGameSave(RealMapItemTrainData _data)
        {
            RealTrain rTrain = new RealTrain(_data);
        }
    }
}
