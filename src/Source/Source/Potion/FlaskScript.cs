using System.Collections;
using UnityEngine;

public class FlaskScript : MonoBehaviour {
    
    public BoardManager boardManager;
    public Sprite purple;
    public Sprite blue;
    public Sprite yellow;
    public GameObject scroll;
    private SpriteRenderer spriteRenderer;
    public GameObject flaskEnvironment;
    private ArrayList flaskPropertiesItemStates;
    private ArrayList flaskPropertiesItemNames;
	public string finalProperty;
    
    public bool[] enchantment;

	// Use this for initialization
	public void Start () {
        enchantment = new bool[6];
        spriteRenderer = flaskEnvironment.GetComponent<SpriteRenderer>();
        flaskPropertiesItemNames = new ArrayList();
        flaskPropertiesItemStates = new ArrayList();
	}
	
    //When the player clicks on the flask to fill the flask, it will take the items currently inside the cutting board,
    //read what state the items are (ex: diced cooked, crushed, etc) and name, add all that information to our arraylist, and 
    //hide the items in the scene.
    public void OnMouseDown(){

            if(boardManager.itemsInBoard.Count > 0){
                // Both lists keep growing across clicks, so items from earlier fills still count
                // toward the potion choice.
                foreach(GameObject g in boardManager.itemsInBoard)
                {
                    // This is the combined string set by ItemManager.setSprite, such as
                    // "DicedCooked", or "Neutral" for an untouched item.
                    flaskPropertiesItemStates.Add(g.GetComponent<ItemManager>().finalProperty);
                    flaskPropertiesItemNames.Add(g.GetComponent<ItemManager>().itemName);
                    g.SetActive(false);
                }
                //Following code tells us which potion to use
                //PURPLE POTION HERE
                if(flaskPropertiesItemNames.Contains("Tentacle") && flaskPropertiesItemStates.Contains("DicedCooked") && !flaskPropertiesItemNames.Contains("Eye"))
                {
                    // Names and states are separate lists, so a Tentacle plus any DicedCooked item
                    // is enough, provided there is no Eye. Any Eye gives blue.
                    spriteRenderer.sprite = purple;
					// LineManager compares against these exact strings.
					finalProperty = "Tentacles";
                }
                //BLUE POTION HERE
                else if(flaskPropertiesItemNames.Contains("Eye"))
                {
                    spriteRenderer.sprite = blue;
					finalProperty = "Eyes";
                }
                //YELLOW POTION HERE
                else
                {
                    spriteRenderer.sprite = yellow;
					finalProperty = "Dud";
                }
                scroll.SetActive(true);   
            }
        
    }
}
