using UnityEngine;

public class SpawnItem : MonoBehaviour {
    
    public GameObject item;
    
    //See if mouse enters cutting board
    public BoardManager checkIfMouseEnterred;
    
    
    //Create a clone of a selected item
    private GameObject clone;
    
    //If the item is not spawned yet, the variable is false, else the variable is true
    private bool cloneActive;
    
    
    //When we first click on a particular item, it will spawn a copy of that item until we mouse up/release the item
    public void OnMouseDown()
    {
        // Spawned at raw screen coordinates; OnMouseDrag converts the position to world space.
        clone = GameObject.Instantiate(item, Input.mousePosition, Quaternion.identity);
        cloneActive = true; 
    }
    
    //Since the game is 2d, the item must be dragged back into the game.
    //The "10f" must be added to make it spawn back on the actual game plane
    private void OnMouseDrag()
    {
        
        if (cloneActive) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            clone.transform.position = mousePos; 
        }
    }
    
    public void OnMouseUp()
    {
        if (cloneActive) { 
            
            //If the mouse doesn't enter the cutting board, destroy that copy of the item
            if (!checkIfMouseEnterred.MouseIsOnBoard){
                // Dropping off the board, or on a full one, discards the clone.
                GameObject.Destroy (clone);
            }
            
            	//Adds the copy to the cutting board, which will be used in the CauldronScript.cs file
            else{
                checkIfMouseEnterred.addItem(clone);
                
            }
            
            // Cleared so that dragging without a fresh OnMouseDown won't move a clone that was
            // already released.
            cloneActive = false;
        } 

    }
}
