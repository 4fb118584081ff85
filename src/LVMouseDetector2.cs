/*
 * Loads a level when this object itself is clicked. Unity calls OnMouseDown for this object's
 * collider, and the object's name, "Lvl1" through "Lvl20", picks the level number. The number is
 * written to the "Level" PlayerPrefs key and the "Character" scene is loaded. An object named
 * "Unlock-levels" instead starts a purchase of the SKU at index 6 of InAppPurchaseManager.allSkus.
 * Clicks are ignored while isLocked is true or the object is inactive in the hierarchy.
 */
using UnityEngine;

public class LVMouseDetector2 : MonoBehaviour
{

    /// <summary>
    /// OnMouseDown checks this first. While it is true, a click changes no state at all, not even
    /// LVScript.clicked_on.
    /// </summary>
    public bool isLocked;

	void Start ()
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

    void OnMouseDown()
    {
        if (!isLocked)
        {

            if (gameObject.activeInHierarchy)
            {
                // Every click that passes the two checks stores the name in the static
                // LVScript.clicked_on, whether or not a case below matches it.
                LVScript.clicked_on = gameObject.name;

                // Names must match exactly, including case. "Lvl7" loads level 7, while "lvl7" or
                // "Lvl21" falls through and nothing loads.
                switch (gameObject.name)
                {

                    case "Lvl1":
                        {
                            LoadLevel(1);
                            break;
                        }
                    case "Lvl2":
                        {
                            LoadLevel(2);
                            break;
                        }
                    case "Lvl3":
                        {
                            LoadLevel(3);
                            break;
                        }
                    case "Lvl4":
                        {
                            LoadLevel(4);
                            break;
                        }
                    case "Lvl5":
                        {
                            LoadLevel(5);
                            break;
                        }
                    case "Lvl6":
                        {
                            LoadLevel(6);
                            break;
                        }
                    case "Lvl7":
                        {
                            LoadLevel(7);
                            break;
                        }
                    case "Lvl8":
                        {
                            LoadLevel(8);
                            break;
                        }
                    case "Lvl9":
                        {
                            LoadLevel(9);
                            break;
                        }
                    case "Lvl10":
                        {
                            LoadLevel(10);
                            break;
                        }
                    
                    case "Lvl11":
                        {
                            LoadLevel(11);
                            break;
                        }
                    case "Lvl12":
                        {
                            LoadLevel(12);
                            break;
                        }
                    case "Lvl13":
                        {
                            LoadLevel(13);
                            break;
                        }
                    case "Lvl14":
                        {
                            LoadLevel(14);
                            break;
                        }
                    case "Lvl15":
                        {
                            LoadLevel(15);
                            break;
                        }
                    case "Lvl16":
                        {
                            LoadLevel(16);
                            break;
                        }
                    case "Lvl17":
                        {
                            LoadLevel(17);
                            break;
                        }
                    case "Lvl18":
                        {
                            LoadLevel(18);
                            break;
                        }
                    case "Lvl19":
                        {
                            LoadLevel(19);
                            break;
                        }
                    case "Lvl20":
                        {
                            LoadLevel(20);
                            break;
                        }

                    // Unlike LVMouseDetector, which buys through a raycast in Update, this
                    // component buys on the object's own click, and no level is loaded.
                    case "Unlock-levels":
                        {
                            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
                            break;
                        }
                }
            }
        }
    }
}
