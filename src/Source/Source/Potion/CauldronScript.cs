using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each click either starts cooking or stops it. While cooking, a timer moves the state from
/// neutral to simmering to boiling. Stopping applies Cooked or Burned depending on the state
/// reached, and stopping within 3 seconds leaves items unchanged.
/// </summary>
public class CauldronScript : MonoBehaviour {
    //States for the cauldron are neutral, simmering, and boiling. Each state translates to a property
    //for our items.
    
    public BoardManager boardManager;
    
    //Our neutral, simmering, and boiling sprites.
    public GameObject neutralObject;
    public GameObject simmeringObject;
    public GameObject boilingObject;
    
    private ArrayList itemsInCauldron;
    
    //See if we are cooking right now
    private bool cooking;
    
    //Our three enums of states our cauldron can be in
    private enum stateType {NEUTRAL, SIMMERING, BOILING};
    
    //Our initial state of the cauldron is neutral
    private stateType state;
    
    //These clones replaces the sprites temporarily when we start cooking
    private GameObject cloneSimmeringObject;
    private GameObject cloneBoilingObject;
    
    //Checks if we're done cooking
    private bool doneCooking;


    // Use this for initialization
    public void Start () {
        
        //Initial state
        state = stateType.NEUTRAL;
        
        //Initial list of items is empty
        itemsInCauldron = new ArrayList();
        
        //No cooking ongoing
        cooking = false;
        
        
        // The state sprites are cloned once at the cauldron's position and only toggled
        // afterwards.
        cloneSimmeringObject = Instantiate(simmeringObject, transform.position, Quaternion.identity);
        cloneSimmeringObject.SetActive(false);
        
        cloneBoilingObject = Instantiate(boilingObject, transform.position, Quaternion.identity);
        cloneBoilingObject.SetActive(false);
        
    }
    
    
    //When the cauldron is clicked on...
    public void OnMouseDown(){
        //If we are not cooking, our board is not empty, AND our cauldron is not empty, we can start cooking
        if(cooking == false && boardManager.itemsInBoard.Count > 0 && itemsInCauldron.Count == 0){
            // Items are hidden but stay in the board's list, so the board count stays above zero
            // and a second click reaches the stop branch.
            cooking = true;
            
            //Dump all the items in the board into the cauldron
            foreach(GameObject g in boardManager.itemsInBoard){
                
                itemsInCauldron.Add(g);
                g.SetActive(false);
            }
            
            //Begin the cooking process
            StartCoroutine(StartCooking());
        }
        
        //If the board is empty and click on the cauldron, the cauldron will spit out a message
        //that the board is empty
        else if(boardManager.itemsInBoard.Count <= 0)
            print("Board is empty!");
            
            
        //Clicking on a cauldron that is cooking will stop the cooking process, and either cook/burn
        //our items based on their current state.
        //Ex: If our cauldron is cooking for 2 seconds and is still in its simmering state of 3 seconds,
        //the items in the cauldron will be "cooked" because they were in a simmering state at the time we
        //clicked on the cauldron.
        else if(cooking == true){
            // This halts StartCooking and freezes state where it got to. Stopping at 4 s leaves
            // SIMMERING, at 6 s BOILING, and under 3 s NEUTRAL.
            StopAllCoroutines();
            cooking = false;
            
            //If the cauldron is currently in the boiling state, the cooking stops and the boiling sprite disappears
            if(cloneBoilingObject.activeSelf){
                cloneBoilingObject.SetActive(false);
            }
            
            //If the cauldron is currently in the simmering state, the cooking stops and the simmering sprite disappears
            if(cloneSimmeringObject.activeSelf){
                cloneSimmeringObject.SetActive(false);
            }
            
            //All items we put into our cauldron will reappear when we click on the cauldron
            foreach(GameObject g in itemsInCauldron){
                // In NEUTRAL neither branch below runs, so items reappear unchanged.
                g.SetActive(true);
                
                //BOILING MEANS ALL ITEMS WILL TRANSLATE TO A "BURNED" PROPERTY
                if(state == stateType.BOILING){
                    // addProperty sets a plain sprite first; the check below then replaces it with
                    // the combined Diced or Crushed sprite where one applies.
                    g.GetComponent<ItemManager>().addProperty("Burned");
                    
                    //The three checks below will set a sprite for the item in the scene depending on
                    //its sprite and its current properties.
                    
                    if(g.GetComponent<ItemManager>().properties.Contains("Diced")){
                        g.GetComponent<ItemManager>().setSprite("dicedburned");
                    }
                    else if(g.GetComponent<ItemManager>().properties.Contains("Crushed")){
                        g.GetComponent<ItemManager>().setSprite("crushedburned");
                    }else{
                       g.GetComponent<ItemManager>().setSprite("burned");
                    }
                }
                
                //SIMMERING MEANS ALL ITEMS WILL TRANSLATE TO A "COOKED" PROPERTY
                else if(state == stateType.SIMMERING){
                    g.GetComponent<ItemManager>().addProperty("Cooked");
                    
                    if(g.GetComponent<ItemManager>().properties.Contains("Diced")){
                        g.GetComponent<ItemManager>().setSprite("dicedcooked");
                    }
                    else if(g.GetComponent<ItemManager>().properties.Contains("Crushed")){
                        g.GetComponent<ItemManager>().setSprite("crushedcooked");
                    }else{
                        g.GetComponent<ItemManager>().setSprite("cooked");
                    }
                }
                
            }
            
            //The cauldron is empty and neutral again for the next batch
            itemsInCauldron.Clear();
            // Emptying the list and resetting state lets the first condition pass on the next
            // click.
            state = stateType.NEUTRAL;
        }
    }
    
    //Starts the cooking process. We wait in a neutral state (so basically just checks the item states)
    //then switch to the simmering state, and then switch to the boiling state. There will be appropriate time intervals
    //between each of these states
    
    //These states and taking the items out are the only times when "state" is changed outside Start()
    private IEnumerator StartCooking(){
        // Timeline from the click: neutral until 3 s, simmering until 5 s, then boiling until the
        // cauldron is clicked again.
        yield return new WaitForSeconds(3);
        print("SIMMERING");
        state = stateType.SIMMERING;
        cloneSimmeringObject.SetActive(true);
        
        yield return new WaitForSeconds(2);
        // The boiling clone is shown before the simmering one is hidden, so no frame shows
        // neither.
        cloneBoilingObject.SetActive(true);
        cloneSimmeringObject.SetActive(false);
        print("BOILING");
        state = stateType.BOILING;
        
    }
    
    
    
    
    
    
}
