/*
 * Tracks what one RealUnit kneels toward, either another unit or a GameObject, with at most one of
 * the two set at a time. Kneeling and unkneeling notify the player parameters singleton when the
 * unit is the player, otherwise the unit's guide. The static check releases every unit kneeling to
 * a given unit.
 */
using UnityEngine;


namespace IFSCL.RealWorld {
	public class KneelProfile {


        public RealUnit current;

        public RealUnit kneelTo;

        public GameObject kneelToObject;



		public KneelProfile(RealUnit _ru){
			current = _ru;

		}


		public void UnKneel(){

            // Notifies only while a target is set, so a second call doesn't fire OnUnKneel again.
            if(kneelTo != null || kneelToObject != null) {

                if(current.isPlayer) {

                    RealPlayerParametersV2.instance.OnUnKneel();

                } else {
                    current.GetRealGuide().OnUnKneel();
                }

                kneelTo = null;
                kneelToObject = null;
            }
        }


        /// <summary>
        /// Clears both targets without sending OnUnKneel, unlike UnKneel.
        /// </summary>
        public void OnRAZ() {
            kneelTo = null;
            kneelToObject = null;
        }


        public void KneelToRealUnit(RealUnit _lg, bool andRepos = true) {

            if(andRepos) {
                current.RealTeleport_LocOrBuffer(_lg.GetLocation(false));

                // Places the unit one unit along world z from the target, then faces it at the
                // unit's own height so the rotation stays level.
                current.GetRealTransform().position = _lg.GetRealTransform().position + new Vector3(0f, 0f, 1f);

                Vector3 targetPosition = _lg.GetRealTransform().position;
                targetPosition.y = current.GetRealTransform().position.y;

                current.GetRealTransform().LookAt(targetPosition);
            }


            if(current.isPlayer) {

                RealPlayerParametersV2.instance.OnKneel();

            } else {
                current.GetRealGuide().OnKneel();
            }

        


            kneelToObject = null;
            kneelTo = _lg;



        }







        public void KneelToObject(GameObject _object) {

            if(current.isPlayer) {

                RealPlayerParametersV2.instance.OnKneel();

            } else {
                current.GetRealGuide().OnKneel();
            }


            kneelTo = null;
            kneelToObject = _object;
        }




        /// <summary>
        /// Matches kneelTo by reference, so units kneeling to an object are left alone.
        /// </summary>
        public static void CheckOthersUnkneel(RealUnit _ruOrigin ) {

            foreach(RealUnit _ru in RealUnit.listeRu) {

                if(_ru.kneelProfile != null) {

                    if(_ru.kneelProfile.kneelTo == _ruOrigin) {

                        _ru.kneelProfile.UnKneel();
                    }

                }






            }



        }





	}
}
