/*
 * Draws a line through the clicked squares and, on a right click, gives the customer's reply.
 * SetNewPosition pins the current vertex to the clicked square and adds another vertex, which
 * Update keeps on the mouse. The reply depends on the checked squares and the flask's
 * finalProperty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LineManager : MonoBehaviour
{

    LineRenderer lineRenderer;
    public GameObject blocker;

    public bool[] squaresChecked;
    public Text text;
    public GameObject flask;
    public GameObject flaskVisual;
    public GameObject success;
    public GameObject failed;

    private int vertexCount;
    private bool done;
    private bool[] correctSquares;
    private int numberOfSquares;
    


	void Start ()
    {
        squaresChecked = new bool[6];
        correctSquares = new bool [6];
        for(int a = 0; a < squaresChecked.Length; a++) {
            squaresChecked[a] = false;
        }
        
        
        for(int b = 0; b < correctSquares.Length; b++){
            correctSquares[b] = false;
        }
        
        // The accepted pattern is squares 0, 1, 3 and 5. SequenceEqual compares all six flags, so
        // also checking square 2 fails.
        correctSquares[0] = true;
        correctSquares[5] = true;
        correctSquares[1] = true;
        correctSquares[3] = true;
        
        
        print("Size of bool = " + squaresChecked.Length);
        vertexCount = 1;
        
        lineRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        
        if(vertexCount >= 2 && !done)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
            lineRenderer.SetPosition(vertexCount - 1, mousePos);  

        }
        

        

        if(Input.GetMouseButtonDown(1))
        {
            done = true;

            // Success needs both the exact pattern and a Tentacles potion. Eyes fails whatever
            // squares were checked. Any other result shows the no-effect reply and leaves this
            // object active.
            if(squaresChecked.SequenceEqual(correctSquares) && (flask.GetComponent<FlaskScript>().finalProperty == "Tentacles"))
            {
                text.text = "*Gulp* \nThank you so much! \n I can't wait to impress the ladies with these!";
                gameObject.SetActive(false);
                success.SetActive(true);
                

            }
            else if(flask.GetComponent<FlaskScript>().finalProperty == "Eyes")
            {
                gameObject.SetActive(false);
                text.text = "*Gulp* \nWhat! I asked for more tentacles, \nnot more eyes!";
                failed.SetActive(true);
                blocker.SetActive(true);

            }
            else
            {
                text.text = "*Gulp* \nHuh? This potion does nothing!";
                blocker.SetActive(true);
                                
            }
            
            flaskVisual.SetActive(false);
            // The line is cleared after every reply, but squaresChecked keeps its flags.
            vertexCount = 0;
            lineRenderer.SetVertexCount(0);
            done = false;
            

        }

	}





    

    public void SetNewPosition(Vector3 position)
    {

        
        // Example: with vertexCount 2, the square's position replaces vertex 1, which was
        // following the mouse. The count then becomes 3, and vertex 2 follows the mouse.
        lineRenderer.SetPosition(vertexCount - 1, position);
        
        
        vertexCount++;
        lineRenderer.SetVertexCount(vertexCount);
        
        string s = string.Empty;
        for (int i = 0; i < squaresChecked.Length; i++)
        {
            s += squaresChecked[i] + ", ";
        }
        
        print(s);
    }

}
