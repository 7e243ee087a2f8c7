/*
 * Clicking this object applies its property string to every item on the board through each item's
 * ItemManager.addProperty, which records the property and changes the sprite.
 */
using UnityEngine;

public class AffectItemsInBoard : MonoBehaviour
{
    public BoardManager boardManager;
    public string property;
    
    public void OnMouseDown()
    {
        if (boardManager.itemsInBoard.Count > 0)
        {
            foreach(GameObject i in boardManager.itemsInBoard)
            {
                ItemManager itemManager = i.GetComponent<ItemManager>();
                //Get the "ItemManager" script attached to the item in the scene
                //View the "addProperty" function inside ItemManager.cs
                if (property == "Diced" && !itemManager.properties.Contains("Crushed"))
                {
                    // Diced is added only if the item is not already Crushed, and Crushed only if
                    // it is not Diced. Any other property string adds nothing, but the message
                    // below still prints for each item.
                    itemManager.addProperty(property);
                    print("Adding a property now");
                }
                
                else if (property == "Crushed" && !itemManager.properties.Contains("Diced")){
                    itemManager.addProperty(property);
                }
                print(i + " is now " + property.ToLower());
            }
            
            
        }
        else
        {
            print("Board is empty!");
        }
    } 
}
