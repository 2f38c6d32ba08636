/*
 * Shows an inventory book as a rotating cover over two-page spreads, and turns pages or opens and
 * closes it from mouse clicks. Update passes left clicks to CheckRaycastScreen, which casts from
 * the pause menu into the inventory render view and routes hits to the cover, left-side or
 * right-side handlers. Open_Book, Close_Book, NextPage and PrevPage change ie.openCloseStatus and
 * pageIndex, then call UpdatePages to show the matching renderers and textures. OnEnable and
 * OnDisable save and restore the open state and last page, so a book reopens on the same spread
 * after being disabled.
 */
using DG.Tweening;
using IFSCL;
using IFSCL.UI;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld.Inventory
{
    [RequireComponent(typeof(SimpleBookDynamicPages))]
    public class SimpleBook : MonoBehaviour
    {


        public  InteractiveElement ie;

        public bool lockPagesImport;

        /// <summary>
        /// Highest value pageIndex can reach. At this index the end cover is shown instead of the
        /// front page.
        /// </summary>
        public int maxPage = 2;
        /// <summary>
        /// Printed page number of each double page, as set on the book asset; SetTextPageLink
        /// writes "P." plus these on page links (helper real).
        /// </summary>
        public int[] simulatedPageNumbers = new int[0];

        public GameObject cover;
        public Renderer frontCover;
        public Renderer frontPage;
        public Renderer frontPageCurved;
        public Renderer backPageCurved;
        public GameObject endCover;
        public Texture2D[] pageList;
        public Texture2D[] pageListVariations;
        /// <summary>
        /// Set by OnDisable and cleared when PrevPage closes the book from the first spread.
        /// OnEnable uses it to decide whether to reopen.
        /// </summary>
        public bool lastStateWasOpen = false;
        /// <summary>
        /// Page index recorded by Close_Book whenever the book was fully open. OnEnable restores it
        /// through ForcePageIndex.
        /// </summary>
        public int savedLastPageOpened = 0;

        RaycastHit hit;
        Ray ray;


        /// <summary>
        /// Current spread. 0 is the first page under the cover; spread n (n ≥ 1) shows textures
        /// 2n−1 and 2n.
        /// </summary>
        public int pageIndex = 0;

        public GameObject[] pageContent;

        Collider frontCoverCollider;
        /// <summary>
        /// Collider on the book's own object. It is clickable while the book is closed and disabled
        /// while the book is open.
        /// </summary>
        Collider closedBookCollider; //bookCollider


        #region Persist
        private void OnEnable()
        {
            // if application is playing
            if (Application.isPlaying)
            {
                // Snaps the book shut without tweening, sound or saving a page, so every enable
                // starts from the closed pose before any reopening.
                Close_Book(true);
                if (lastStateWasOpen)
                {
                    Open_Book(true);
                    // Must run after Open_Book, because Open_Book leaves pageIndex at whatever
                    // Close_Book set (0).
                    ForcePageIndex(savedLastPageOpened);
                }

            }

        }

        private void OnDisable()
        {
            if (Application.isPlaying && !RAZ.restarting && GameScene.initEnd)
            {
                // Read before Close_Book, which sets the status to Closed. Close_Book also stores
                // the current page in savedLastPageOpened because the status is still Open here.
                lastStateWasOpen = ie.openCloseStatus == OpenCloseStatus.Open;

                Close_Book(true);
            }


        }
        #endregion

        #region old

        public Texture2D GetPage(int Id)
        {
            // Out-of-range ids give null, so a spread past the end of pageList clears the material
            // texture instead of throwing.
            if (Id >= pageList.Length || Id < 0) return null;
            return pageList[Id];
        }

        private void Check()
        {
            // Fetches the colliders only outside play mode, where Awake may not have run before
            // Open_Book is called.
            if (!Application.isPlaying)
            {
                closedBookCollider = GetComponent<Collider>();
                frontCoverCollider = cover.GetComponent<BoxCollider>();
            }

        }

        public void Start()
        {
            frontCoverCollider.enabled = false;
            closedBookCollider.enabled = true;
        }

        public void Awake()
        {
            closedBookCollider = GetComponent<Collider>();
            if (closedBookCollider == null)
            {
                Debug.LogError("baseCollider not found for " + transform.name);
            }
            frontCoverCollider = cover.GetComponent<BoxCollider>();


        }

        private void Update()
        {
            // Clicks are handled only while the game is paused or the quick inventory overlay is
            // displayed. Otherwise the method returns before reading the mouse.
            if (!VarG.modePause && !RealWorldCanvas.instance.quickInventoryOverlay.IsDisplayed())
            {

 
                return;



            }
            if (Input.GetMouseButtonDown(0))
            {
                CheckRaycastScreen();
            }
        



        }

        private void OnCoverClick()
        {

            // Only a fully closed book opens. Clicks during Opening, Closing or while Open are
            // ignored.
            if (ie.openCloseStatus != OpenCloseStatus.Closed)
            {
                return;
            }

            Open_Book();

        }
        private void OnLeftSideClick()
        {
            // Any non-closed status, including mid-tween ones, lets the left side go back a page
            // or close the book.
            if (ie.openCloseStatus == OpenCloseStatus.Closed)
            {
                return;
            }

            PrevPage();
            
            
        }

        private void OnRightSideClick()
        {
            // Needs a fully open book and a spread below maxPage.
            if (ie.openCloseStatus != OpenCloseStatus.Open || !CanTurnPage())
            {
                return;
            }
           
            NextPage();
        }

        public void Close_Book(bool direct = false, bool fromBack = false)
        {

            // The page is saved only from the Open state, so closing from a tween state keeps the
            // previously saved page.
            if (ie.openCloseStatus == OpenCloseStatus.Open)
            {
                // Save the last page opened
                savedLastPageOpened = GetCurrentPageIndex();
            }

            if (closedBookCollider)
            {
                closedBookCollider.enabled = true;
            }
            if (frontCoverCollider)
            {
                frontCoverCollider.enabled = false;
            }
            // Duration of the sideways slide. A direct close uses 0 and also skips the sound.
            float posOnClose = 0.250f;
            if (direct)
            {
                posOnClose = 0f;
            }
            else if (Application.isPlaying)
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bookClose);
            }

            if (Application.isPlaying && !direct)
            {
                ie.openCloseStatus = OpenCloseStatus.Closing;
                // SetUpdate(true) runs the tween on unscaled time so it still plays while the game
                // is paused. The status stays Closing until cun runs.
                cover.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f)
                    .SetUpdate(true)
                    .OnComplete(cun);
            }
            else
            {
                cover.transform.localEulerAngles = new Vector3(0, 0, 0);
                ie.openCloseStatus = OpenCloseStatus.Closed;
            }
            // The sideways move back to replacePos.x is skipped in the results scene and for an
            // unparented book.
            if (Application.isPlaying
                && SceneManager.GetActiveScene().name != "ResultsScene"
                && transform.parent != null)
            {
                if (direct)
                {
                    ie.transform.localPosition = new Vector3(ie.itemRef.replacePos.x, ie.transform.localPosition.y, ie.transform.localPosition.z);
                }
                else
                {
                    ie.transform.DOLocalMoveX(ie.itemRef.replacePos.x, posOnClose, false)
                     .SetUpdate(true);

                }
            }
            if (pageContent.Length != 0 && pageContent[0] != null)
            {
                pageContent[0].SetActive(false);
            }
            // Closing always returns to spread 0, after the page was saved above.
            pageIndex = 0;
            if (Application.isPlaying)
            {
                InventoryRendering.instance.UpdateCamBook(true);
            }

            UpdatePages();
        }

        public void ForcePageIndex(int a)
        {
            Debug.Log("ForcePageIndex " + a);
            // No bounds check here. Callers must pass a value from 0 to maxPage for GetPage and
            // the renderer toggles to match a real spread.
            pageIndex = a;
            UpdatePages();
        }

        public void Open_Book(bool direct = false, bool fromBack = false)
        {
            // Colliders are dereferenced right away, so they must be assigned first, by Awake in
            // play mode or by Check in the editor.
            Check();


            closedBookCollider.enabled = false;
            frontCoverCollider.enabled = true;
            float posOnClose = 0.250f;
            if (direct)
            {
                posOnClose = 0f;
            }
            else if (Application.isPlaying)
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bookOpen);
            }

            if (Application.isPlaying && !direct)
            {
                ie.openCloseStatus = OpenCloseStatus.Opening;
                // The cover turns 180° about Z over 0.3 s. Pages are not textured while the status
                // is Opening, so cum redraws them when the tween ends.
                cover.transform.DOLocalRotate(new Vector3(0, 0, 180), 0.3f)
                    .SetUpdate(true)
                    .OnComplete(cum);
            }
            else
            {
                cover.transform.localEulerAngles = new Vector3(0, 0, 180);
                ie.openCloseStatus = OpenCloseStatus.Open;
            }
            if (Application.isPlaying
                && SceneManager.GetActiveScene().name != "ResultsScene" && transform.parent != null)
            {
                if (direct)
                {
                    // XonOpen is the local X the book slides to when open, so the opened spread
                    // sits in view.
                    ie.transform.localPosition = new Vector3(ie.itemRef.XonOpen, ie.transform.localPosition.y, ie.transform.localPosition.z);
                }
                else
                {
                    ie.transform.DOLocalMoveX(ie.itemRef.XonOpen, posOnClose, false)
                     .SetUpdate(true);

                }
                Debug.Log("SetX: " + ie.itemRef.XonOpen);
            }
            if (Application.isPlaying) InventoryRendering.instance.UpdateCamBook(true);

            UpdatePages();

            ProgrammingBookBlockers pbb = GetComponent<ProgrammingBookBlockers>();
            if (pbb != null)
            {
                // Lets an optional ProgrammingBookBlockers component refresh after every open.
                pbb.DoUpdate();
            }


        }




        public bool CanTurnPage()
        {
            // Example with maxPage 2: turning works from spreads 0 and 1 and stops at 2, where the
            // end cover shows.
            if (pageIndex >= maxPage) return false;
            return true;
        }

        public void NextPage()
        {
            if (pageIndex < maxPage)
            {
                pageIndex++;
                UpdatePages();
                if (Application.isPlaying)
                {
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bookFlipFront);
                }
            }
        }

        public void PrevPage()
        {
            if (pageIndex >= 1)
            {
                pageIndex--;
                UpdatePages();
                if (Application.isPlaying)
                {
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bookFlipBack);
                }
            }
            else
            {
                // Going back past the first page closes the book and clears the flag, so a later
                // OnEnable does not reopen it.
                lastStateWasOpen = false;
                Close_Book();
            }
        }
        /// <summary>
        /// Update the texture mapping for the two-page book
        /// </summary>
        public void UpdatePages()
        {

            // The flat front page shows only on spread 0, while open, closing or waiting to
            // return. Spreads 1 to maxPage−1 use the curved front page instead.
            frontPage.gameObject.SetActive(
            (ie.openCloseStatus == OpenCloseStatus.Open || ie.openCloseStatus == OpenCloseStatus.Closing || ie.openCloseStatus == OpenCloseStatus.WaitingToReturn) &&
               pageIndex == 0);
            frontPageCurved.gameObject.SetActive(ie.openCloseStatus == OpenCloseStatus.Open && (pageIndex >= 1 && pageIndex < maxPage));

            endCover.SetActive(pageIndex == maxPage);

            // The curved back page (left side) shows on every open spread from 1 upward, including
            // the end spread.
            backPageCurved.gameObject.SetActive(ie.openCloseStatus == OpenCloseStatus.Open && !(pageIndex < 1));
            // Textures are assigned only in Open or WaitingToReturn. During Opening the renderers
            // keep their previous textures until cum calls this again.
            if (ie.openCloseStatus == OpenCloseStatus.Open || ie.openCloseStatus == OpenCloseStatus.WaitingToReturn)
            {


                if (pageIndex == 0)
                {

                    // sharedMaterial is changed, so the texture applies to every renderer that
                    // uses that material.
                    frontPage.sharedMaterial.SetTexture("_BaseMap", GetPage(pageIndex));

                }
                else
                {

                    // Right-hand page is texture 2n. Example: spread 1 shows texture 2 here and
                    // texture 1 on the back page.
                    frontPage.sharedMaterial.SetTexture("_BaseMap", GetPage(pageIndex * 2));

                }
                
                if (backPageCurved.gameObject.activeSelf)
                {


                    backPageCurved.sharedMaterial.SetTexture("_BaseMap", GetPage(pageIndex * 2 - 1));

                }
                        
               

            }

            // The dynamic page mesh gets the right-hand texture index of the spread, e.g. 4 for
            // spread 2.
            GetComponent<SimpleBookDynamicPages>().BuildMesh(pageIndex*2);

            if (GetComponentInChildren<BookPostItContainer>())
            {
                // Post-it notes under the book are told the spread index, not the texture index.
                GetComponentInChildren<BookPostItContainer>().OnPageOpened(pageIndex);
            }

            

            

        }

        public int GetCurrentPageIndex()
        {
            return pageIndex;
        }

        /// <summary>
        /// Tween callback that finishes an animated open by setting Open and redrawing the pages.
        /// </summary>
        private void cum()
        {

            ie.openCloseStatus = OpenCloseStatus.Open;
            UpdatePages();

        }

        /// <summary>
        /// Tween callback that finishes an animated close. The pages were already redrawn when the
        /// close started.
        /// </summary>
        private void cun()
        {
            ie.openCloseStatus = OpenCloseStatus.Closed;

        }

        private void CheckRaycastScreen()
        {
            if (SceneManager.GetActiveScene().name == "ResultsScene") return;
            // First ray: from the cursor's point on the pause menu, 100 units in front of it,
            // straight along +Z for 500 units.
            Vector2 localPointZeroUI = MenuBasePause.pauseInstance.GetScreenToLocalPoint();
            Vector3 rayorigin = new Vector3(localPointZeroUI.x, localPointZeroUI.y, -100f) + MenuBasePause.pauseInstance.transform.position;
            float rayLenght = 500f;
            ray = new Ray(rayorigin, Vector3.forward * rayLenght);
            Debug.DrawLine(rayorigin, Vector3.forward * rayLenght, Color.grey, 0.5f);
            if (Physics.Raycast(ray, out hit, rayLenght))
            {
                // The first hit is converted into a ray inside the inventory render view, and the
                // second raycast finds the book part under the cursor.
                ray = InventoryRendering.instance.GetViewportPointToRay(hit);
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.green, 1f);
                    if (ie.openCloseStatus == OpenCloseStatus.Open)
                    {
                        string collider = hit.transform.GetComponent<Collider>().gameObject.name;
                        // Page hits are matched by GameObject name, so renaming these child
                        // objects stops page turning.
                        if (collider == "frontPage" || collider == "frontPageCurved")
                        {
                            OnRightSideClick();
                        }

                        if(collider == "frontCover")
                        {
                            OnLeftSideClick();
                        }

                        DebugLogList.LogInventory("colliderName= " + collider);
                    }

                    // A hit on the book's own collider is handled by status. When the book is open
                    // it turns forward. When it is not open, the book opens only if any required
                    // study is done.
                    if (hit.transform.GetComponent<Collider>() == closedBookCollider)
                    {
                        if (ie.openCloseStatus == OpenCloseStatus.Open)
                        {
                            OnRightSideClick();


                        }
                        else
                        {
                            // Items with a study feature that have not yet been studied stay
                            // closed, and the cartouche blinks red instead.
                            if (ie.itemRef.hasStudyFeature && ie.instanceIsStudied == false)
                            {
                                MenuBasePause.pauseInstance.inventoryDisplay.cartouche.DoBlinkCartoucheRed();
                                return;
                            }

                            OnCoverClick();


                        }
                        string colliderName = hit.transform.GetComponent<Collider>().gameObject.name;
                        DebugLogList.LogInventory("colliderName= " + colliderName);
                        // Stops processing after a body hit, which ends this click's handling.
                        return;
                    }
                  




                }
                else
                {
                    Debug.DrawRay(ray.origin, ray.direction * 200, Color.yellow, 0.5f);


                }
            }
        }
        #endregion
    }
}
