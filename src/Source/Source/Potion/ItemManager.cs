/*
 * Holds one item's name, the properties it has collected, and the sprite that shows its state.
 * addProperty appends a property and passes it to setSprite. setSprite maps a case-insensitive key
 * to one of eight sprites and stores a matching finalProperty, which the flask reads along with
 * itemName to choose a potion.
 */
using System.Collections;
using UnityEngine;

public class ItemManager : MonoBehaviour {
    
    public string itemName;
    public Sprite diced;
    public Sprite crushed;
    public Sprite cooked;
    public Sprite burned;
    public Sprite dicedCooked;
    public Sprite dicedBurned;
    public Sprite crushedCooked;
    public Sprite crushedBurned;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Property strings in the order they were added, with duplicates kept; other scripts test it
    /// with Contains.
    /// </summary>
    public ArrayList properties;
	public string finalProperty;

	// Use this for initialization
	void Start () {
        // Stays Neutral until setSprite matches a key.
        finalProperty = "Neutral";


        spriteRenderer = GetComponent<SpriteRenderer>();
        properties = new ArrayList();
        
	}
    
    public void setSprite(string s){
        // The input is lowercased, so both Diced and diced pick the diced sprite. A key that
        // matches no case leaves the sprite and finalProperty unchanged.
        switch(s.ToLower()){
            case("diced"):
                spriteRenderer.sprite = diced;
                print("CHANGING TO DICED");
                finalProperty = "Diced";
                break;
            case("crushed"):
                spriteRenderer.sprite = crushed;
                finalProperty = "Crushed";
                break;
            case("cooked"):
                spriteRenderer.sprite = cooked;
                finalProperty = "Cooked";
                break;
            case("burned"):
                spriteRenderer.sprite = burned;
                finalProperty = "Burned";
                break;
            case("dicedcooked"):
                spriteRenderer.sprite = dicedCooked;
                finalProperty = "DicedCooked";
                break;
            case("dicedburned"):
                spriteRenderer.sprite = dicedBurned;
                finalProperty = "DicedBurned";
                break;
            case("crushedcooked"):
                spriteRenderer.sprite = crushedCooked;
                finalProperty = "CrushedCooked";
                break;
            case("crushedburned"):
                spriteRenderer.sprite = crushedBurned;
                finalProperty = "CrushedBurned";
                break;
                
        }
    }
    
    //This is called when we click on property changing objects (see "AffectItemsInBoard.cs")
    public void addProperty(string property){
        // The raw property is also used as the sprite key. For example, the cauldron's
        // addProperty("Burned") first sets the plain burned sprite, and its later
        // setSprite("dicedburned") then replaces it.
        properties.Add(property);
        GetComponent<ItemManager>().setSprite(property);
        print("Changing sprite to: " + property);
    }
}
