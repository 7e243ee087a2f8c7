/*
 * Clicking marks this square's id in LineManager and extends the line to this square.
 */
using UnityEngine;

public class LineDrawer : MonoBehaviour {
    public GameObject sprite;
    public LineManager lineManager;
    public int id;
    
    public void OnMouseDown() {
        lineManager.squaresChecked[id] = true;
        lineManager.SetNewPosition(transform.position);
    }
}
