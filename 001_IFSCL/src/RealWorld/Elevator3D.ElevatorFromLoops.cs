using System.Collections;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using IFSCL.Programs;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        private IEnumerator ElevatorFromGuardLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(true);
                    }

                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (IsGoingDown())
                                positionFloat -= 212f;
                            else
                                positionFloat += 1535f;
                        }
                        else
                        {
                            if (IsGoingDown())
                                positionFloat -= 800f;
                            else
                                positionFloat += 1202f;
                        }
                    }


                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 197f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 924f)
                        positionFloat = destinationFloat;




                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = false;
                            SetPosition(1);
                        }
                        else if (positionFloat >= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[8])
                        {
                            //In between Exterior and EXIT before scanner
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(false);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("Sequences/DynamicTalkSequence");
                                HideShutter();
                                porteCoulissanteFront.Play("");
                                DebugLogList.LogElevator("yellowlegs");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1805));

                                //Sub
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }

                            SetPosition(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[4])
                        {
                            //EXIT before scanner - Cat scanner window only
                            trapsSetForCat = true;

                            ClearComponent(0);
                        }
                        
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[3])
                        {
                            //Scanner (Sub + Cat)
                            SetPosition(3, false);
                        }
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            //Scanner
                            trapsSetForCat = true;

                            ClearComponent(1);
                        }
                        else if (positionFloat < elevatorHeightsY[0] && positionFloat > elevatorHeightsY[1])
                        {
                            //Between scanner and EXIT after scanner
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Close(false);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("");
                                HideShutter();
                                porteCoulissanteFront.Play("elevateur");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(150f));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("2");
                            }

                            ClearComponent(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[4])
                        {
                            //EXIT after scanner - Cat scanner window only
                            trapsSetForCat = true;

                            ClearComponent(7);
                        }
                        
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat > elevatorHeightsY[1])
                        {
                            //Cat in between EXIT after scanner and Cat missile room (Exterior and below) - Cat Box only
                            ClearComponent(6);
                        }

                        else if (positionFloat <= elevatorHeightsY[4] && positionFloat >= elevatorHeightsY[5])
                        {
                            //Cat box pre-delivery - Cat scanner window only
                            ClearComponent(2);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(false);
        }

        private IEnumerator ElevatorFromGuardReversedLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(false);
                    }

                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (IsGoingDown())
                                positionFloat -= 494f;
                            else
                                positionFloat += 805f;
                        }
                        else
                        {
                            if (IsGoingDown())
                                positionFloat -= 468f;
                            else
                                positionFloat += 894f;
                        }
                    }


                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 465f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 994f)
                        positionFloat = destinationFloat;



                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = true;

                            ClearComponent(1);
                        }
                        else if (positionFloat >= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[4])
                        {
                            //In between Exterior and EXIT before scanner
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("couldn't find marker DESTINATIONQUIT");
                                HideShutter();
                                porteCoulissanteFront.Play("seuilDegats");
                                DebugLogList.LogElevator("@");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(655));

                                //Sub
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }

                            ClearComponent(0);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[7])
                        {
                            //EXIT before scanner - Cat scanner window only
                            trapsSetForCat = true;

                            SetPosition(3);
                        }
                        else if (positionFloat <= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[4])
                        {
                            //Guard box arriving to EXIT - Cat box only
                            ClearComponent(2);
                        }
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = false;

                            ClearComponent(1);
                        }
                        else if (positionFloat < elevatorHeightsY[1] && positionFloat > elevatorHeightsY[0])
                        {
                            //Between Exterior and EXIT AFTER scanner
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("skidCannotEmbarkLW");
                                HideShutter();
                                porteCoulissanteFront.Play("clear");
                                DebugLogList.LogElevator("drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1874));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }

                            ClearComponent(0);
                        }
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[4])
                        {
                            //EXIT after scanner - Cat scanner window only
                            trapsSetForCat = true;

                            SetPosition(8);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat >= elevatorHeightsY[7])
                        {
                            //Cat missile room (Interior + below) through EXIT AFTER scanner - Cat Scanner window Only
                            ClearComponent(2, false);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(true);
        }

        private IEnumerator ElevatorFromCatLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(true);
                    }

                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if(IsGoingDown())
                                positionFloat -= 1531f;
                            else
                                positionFloat += 1942f;
                        }
                        else
                        {
                            if(IsGoingDown())
                                positionFloat -= 567f;
                            else
                                positionFloat += 512f;
                        }   
                    }


                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 170f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 839f)
                        positionFloat = destinationFloat;




                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = true;
                            SetPosition(1);
                        }
                        else if (positionFloat >= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[0])
                        {
                            //In between Exterior and EXIT before scanner
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("razorbill");
                                HideShutter();
                                porteCoulissanteFront.Play("clear");
                                DebugLogList.LogElevator("skidCannotEmbarkLW");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1874));

                                //Sub & Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }
                            SetPosition(0);
                        }
                        else if (positionFloat <= elevatorHeightsY[5] && positionFloat > elevatorHeightsY[4])
                        {
                            //Guard box pre-delivery
                            trapsSetForCat = false;

                            SetPosition(0);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat > elevatorHeightsY[8])
                        {
                            //Sub box must exit from scanner --> await scanner window open (checked in Update())
                            SetPosition(2);
                        }
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            //Scanner
                            trapsSetForCat = true;
                            SetPosition(1);
                        }
                        else if (positionFloat < elevatorHeightsY[0] && positionFloat > elevatorHeightsY[1])
                        {
                            //Between scanner and EXIT after scanner
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Close(false);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("");
                                HideShutter();
                                porteCoulissanteFront.Play("");
                                DebugLogList.LogElevator("#4683BC20");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(150f));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("3");
                            }
                            SetPosition(0, false);
                        }
                        else if (positionFloat <= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[6])
                        {
                            //Cat box pre-scanner & inside - Cat scanner window only
                            trapsSetForCat = true;

                            ClearComponent(1);
                        }


                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[3])
                        {
                            //(Cat inside scanner & between inside & EXIT after scanner) or (Sub in between scanner and EXIT after scanner) - Sub box only 
                            ClearComponent(8, false);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat >= elevatorHeightsY[7])
                        {
                            //Cat in between EXIT after scanner and Cat missile room (Exterior and below) - Both scanner window and Cat box only
                            ClearComponent(2, false);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(false);
        }

        private IEnumerator ElevatorFromCatReversedLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(false);
                    }

                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if(IsGoingDown())
                                positionFloat -= 1689f;
                            else
                                positionFloat += 184f;
                        }
                        else
                        {
                            if (IsGoingDown())
                                positionFloat -= 1911f;
                            else
                                positionFloat += 258f;
                        }
                    }
                    
                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 98f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 1299f)
                        positionFloat = destinationFloat;




                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            //Scanner
                            trapsSetForCat = false;

                            ClearComponent(1);
                        }
                        else if (positionFloat >= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[5])
                        {
                            //In between scanner and guard box pre-delivery
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("cloneSelect");
                                HideShutter();
                                porteCoulissanteFront.Play("FOUND");
                                DebugLogList.LogElevator("yellowlegs");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                
                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1805));

                                //Sub
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }
                            ClearComponent(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat > elevatorHeightsY[0])
                        {
                            //Cat missile room to scanner (interior + below) - Cat box only
                            trapsSetForCat = true;

                            ClearComponent(0, false);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[7])
                        {
                            //EXIT after scanner - both scanner window and Cat box
                            ClearComponent(7);
                        }
                        
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            //Scanner
                            trapsSetForCat = false;
                            ClearComponent(1);
                        }
                        else if (positionFloat < elevatorHeightsY[0] && positionFloat > elevatorHeightsY[1])
                        {
                            //Between scanner and exterior
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Open(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("overvehicles");
                                HideShutter();
                                porteCoulissanteFront.Play("thumbnail.savepic");
                                DebugLogList.LogElevator(" ");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(378f));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("Hide model");
                            }
                            ClearComponent(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[5])
                        {
                            //Exterior
                            trapsSetForCat = false;

                            SetPosition(4);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[8])
                        {
                            //Cat outside missile room - scanner window only
                            SetPosition(5);
                        }
                        else if (positionFloat <= elevatorHeightsY[3] && positionFloat >= elevatorHeightsY[3])
                        {
                            //(Cat in between scanner and EXIT after scanner) or (Sub in between EXIT after scanner and EXIT before sub box) - both box and window
                            ClearComponent(0, false);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(true);
        }

        private IEnumerator ElevatorFromSubLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(false);
                    }

                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (IsGoingDown())
                                positionFloat -= 494f;
                            else
                                positionFloat += 805f;
                        }
                        else
                        {
                            if (IsGoingDown())
                                positionFloat -= 468f;
                            else
                                positionFloat += 894f;
                        }
                    }


                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 465f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 994f)
                        positionFloat = destinationFloat;




                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = false;
                            SetPosition(1, true);
                        }
                        else if (positionFloat >= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[4])
                        {
                            //In between Exterior and EXIT before scanner
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("couldn't find marker DESTINATIONQUIT");
                                HideShutter();
                                porteCoulissanteFront.Play("seuilDegats");
                                DebugLogList.LogElevator("@");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(655));

                                //Sub
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }
                            ClearComponent(0, true);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[7])
                        {
                            //EXIT before scanner - Cat scanner window only
                            trapsSetForCat = true;

                            SetPosition(3);
                        }
                        else if (positionFloat <= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[4])
                        {
                            //Guard box arriving to EXIT - Cat box only
                            ClearComponent(2);
                        }
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = false;
                            ClearComponent(1);
                        }
                        else if (positionFloat < elevatorHeightsY[1] && positionFloat > elevatorHeightsY[0])
                        {
                            //Between Exterior and EXIT AFTER scanner
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Close(false);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("skidCannotEmbarkLW");
                                HideShutter();
                                porteCoulissanteFront.Play("clear");
                                DebugLogList.LogElevator("drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1874));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }
                            ClearComponent(0);
                        }
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[4])
                        {
                            //EXIT after scanner - Cat scanner window only
                            trapsSetForCat = true;

                            SetPosition(8);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat >= elevatorHeightsY[7])
                        {
                            //Cat missile room (Interior + below) through EXIT AFTER scanner - Cat Scanner window Only
                            ClearComponent(2, false);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(true);
        }

        private IEnumerator ElevatorFromSubReversedLoopCC()
        {
            int lastPositionIndex = positionIndex;
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsPaused())
                {
                    if (loopTestCC != null)
                        StopCoroutine(loopTestCC);
                }
                else
                {
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;
                        if (loopTestCC != null)
                            StopCoroutine(loopTestCC);
                        ReachDestination(true);
                    }
                    
                    //Variable speed
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (IsGoingDown())
                                positionFloat -= 1689f;
                            else
                                positionFloat += 184f;
                        }
                        else
                        {
                            if (IsGoingDown())
                                positionFloat -= 1911f;
                            else
                                positionFloat += 258f;
                        }
                    }
                    
                    //Easing
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 98f)
                        positionFloat = destinationFloat;
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 1299f)
                        positionFloat = destinationFloat;




                    if (IsGoingDown())
                    {
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            //Scanner
                            trapsSetForCat = false;
                            ClearComponent(1);
                        }
                        else if (positionFloat >= elevatorHeightsY[0] && positionFloat > elevatorHeightsY[5])
                        {
                            //In between scanner and guard box pre-delivery 
                            if (trapsSetForCat)
                            {
                                trapsSetForCat = false;

                                //Set Traps
                                boxIntSub.Close(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("Sequences/DynamicTalkSequence");
                                HideShutter();
                                porteCoulissanteFront.Play("");
                                DebugLogList.LogElevator("yellowlegs");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(1805));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("");
                            }
                            ClearComponent(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[6] && positionFloat > elevatorHeightsY[0])
                        {
                            //Sub missile room - Sub room and Scanner window
                            trapsSetForCat = true;

                            ClearComponent(0, true);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[7])
                        {
                            //EXIT after scanner - both Sub box and scanner window
                            ClearComponent(7, true);
                        }
                    }
                    else
                    {
                        if (positionFloat == elevatorHeightsY[1])
                        {
                            //Exterior
                            trapsSetForCat = false;
                            ClearComponent(1);
                        }
                        else if (positionFloat < elevatorHeightsY[1] && positionFloat > elevatorHeightsY[5])
                        {
                            //Exterior + pre-delivery
                            if (!trapsSetForCat)
                            {
                                trapsSetForCat = true;

                                //Set Traps
                                boxIntCat.Open(true);
                                porteCoulissanteLeft.Play("");
                                DebugLogList.LogElevator("cg_");
                                HideShutter();
                                porteCoulissanteFront.Play("thumbnail.savepic");
                                DebugLogList.LogElevator(" ");
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                //Show shutter
                                ShowShutterCC = StartCoroutine(ShowShutter(378f));

                                //Cat
                                porteCoulissanteLeft.Play("");
                                porteCoulissanteBack.Play("Hide model");
                            }
                            ClearComponent(1);
                        }
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[5])
                        {
                            //EXIT AFTER scanner - Sub box only
                            trapsSetForCat = false;

                            SetPosition(4);
                        }
                        else if (positionFloat <= elevatorHeightsY[7] && positionFloat > elevatorHeightsY[8])
                        {
                            //Pre-exit after scanner - Cat scanner window only
                            SetPosition(5);
                        }
                        else if (positionFloat <= elevatorHeightsY[3] && positionFloat >= elevatorHeightsY[3])
                        {
                            //EXIT before scanner - Sub box only
                            ClearComponent(0, true);
                        }
                    }

                    if (positionIndex != lastPositionIndex)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }

                yield return new WaitForFixedUpdate();
            }

            if (!FenlerenCore.IsPaused())
                ReachDestination(false);
        }
    }
}
