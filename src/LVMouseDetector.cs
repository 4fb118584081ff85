using UnityEngine;

public class LVMouseDetector : MonoBehaviour
{
    /// <summary>
    /// When true, OnMouseDown returns at once, so a locked icon neither records clicked_on nor
    /// loads a level; the raycast handling in Update ignores it.
    /// </summary>
    public bool isLocked;

    void Start()
    {


    }


    /// <summary>
    /// The level number is saved before the scene load so that it is already stored when the
    /// "Character" scene starts.
    /// </summary>
    void LoadLevel(int levelNo)
    {
        PlayerPrefs.SetInt("Level", levelNo);
        Application.LoadLevel("Character");
    }

    // Update is called once per frame
    void Update()
    {

        Ray ray = new Ray();
        RaycastHit hit = new RaycastHit();
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            // With no distance or layer mask, the ray reports the nearest collider, so any
            // collider in front of a button takes the click.
            if (Physics.Raycast(ray, out hit))
            {
                // Either of two object names opens the same URL. The checks are separate ifs, but
                // one hit has one name, so at most one branch fires per click.
                if (hit.collider.gameObject.name == "moregames" || hit.collider.gameObject.name == "MoregamesBtn")
                {
                    Application.OpenURL("market://search?q=pub:Example Publisher");
                }
                if (hit.collider.gameObject.name == "Unlock-levels")
                {
                    // Index 6 of allSkus is also bought by LVMouseDetector2 and LVScript for their
                    // "Unlock-levels" controls, while "Unlock-bows" below buys index 5.
                    GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
                }
                if (hit.collider.gameObject.name == "Unlock-bows")
                {

                    Debug.Log("its working");
                    GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
                }
            }

        }

    }

    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's own collider, separately from
    /// the raycast in Update.
    /// </summary>
    void OnMouseDown()
    {
        if (!isLocked)
        {

            if (gameObject.activeInHierarchy)
            {
                // The name goes into the static LVScript.clicked_on before the switch, so names
                // with no matching case are recorded too.
                LVScript.clicked_on = gameObject.name;
                // Names must match exactly. "Icon12" loads level 12, while "icon12" or "Icon21"
                // falls through and loads nothing.
                switch (gameObject.name)
                {
                    case "Icon1":
                        {
                            LoadLevel(1);
                            break;
                        }
                    case "Icon2":
                        {
                            LoadLevel(2);
                            break;
                        }
                    case "Icon3":
                        {
                            LoadLevel(3);
                            break;
                        }
                    case "Icon4":
                        {
                            LoadLevel(4);
                            break;
                        }
                    case "Icon5":
                        {
                            LoadLevel(5);
                            break;
                        }
                    case "Icon6":
                        {
                            LoadLevel(6);
                            break;
                        }
                    case "Icon7":
                        {
                            LoadLevel(7);
                            break;
                        }
                    case "Icon8":
                        {
                            LoadLevel(8);
                            break;
                        }
                    case "Icon9":
                        {
                            LoadLevel(9);
                            break;
                        }
                    case "Icon10":
                        {
                            LoadLevel(10);
                            break;
                        }
                    
                    case "Icon11":
                        {
                            LoadLevel(11);
                            break;
                        }
                    case "Icon12":
                        {
                            LoadLevel(12);
                            break;
                        }
                    case "Icon13":
                        {
                            LoadLevel(13);
                            break;
                        }
                    case "Icon14":
                        {
                            LoadLevel(14);
                            break;
                        }
                    case "Icon15":
                        {
                            LoadLevel(15);
                            break;
                        }
                    case "Icon16":
                        {
                            LoadLevel(16);
                            break;
                        }
                    case "Icon17":
                        {
                            LoadLevel(17);
                            break;
                        }
                    case "Icon18":
                        {
                            LoadLevel(18);
                            break;
                        }
                    case "Icon19":
                        {
                            LoadLevel(19);
                            break;
                        }
                    case "Icon20":
                        {
                            LoadLevel(20);
                            break;
                        }

                    // Here an "Unlock-levels" object only has its name recorded. Its purchase
                    // starts from the raycast in Update.
                    case "Unlock-levels":
                        {
                          
                            break;
                        }
                }
            }
        }
    }
    

}
