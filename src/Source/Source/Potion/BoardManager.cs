using System.Collections;
using UnityEngine;

public class BoardManager : MonoBehaviour {
    
    public bool MouseIsOnBoard;
    

    public ArrayList itemsInBoard;

    // Use this for initialization
    void Start () {
        
        // Created in Start, before any item can be dropped and before other scripts read Count.
        itemsInBoard = new ArrayList();
        MouseIsOnBoard = false;
        
    }
    
    
    //This function makes sure no more than 5 items are in the cutting board
    public void OnMouseEnter(){
        // Entering a board that already holds 5 items leaves MouseIsOnBoard false, so SpawnItem
        // destroys the dropped clone instead of adding it.
        if (itemsInBoard.Count < 5)
        MouseIsOnBoard = true;
        else
        print("Can't have more than 5 items in the cutting board!");
        
    }
    
    //If the mouse is not hovering over the board, return MouseIsOnBoard to false so the player doesn't add items when the mouse is
    //elsewhere
    public void OnMouseExit(){
        MouseIsOnBoard = false;
    }
    
    //This function adds items to our list of items in the board
    public void addItem(GameObject g)
    {
     itemsInBoard.Add(g);
    }
    
    
}
