/*
 * Moves the object endlessly through random on-screen waypoints. Each enable stops running tweens
 * and starts a 15-point, 35-second linear path whose completion calls AddPosition again, looping
 * until disable stops it.
 */
using System.Collections;
using UnityEngine;

public class RandomMovement : MonoBehaviour {
    Rigidbody2D rigid;
    Vector3 target = Vector3.zero;
    float time = 5;
    void Start () {
        rigid = GetComponent<Rigidbody2D> ();
    }

    void OnEnable()
    {
        iTween.Stop (this.gameObject);
        AddPosition ();
    }

    void OnDisable()
    {
        iTween.Stop (this.gameObject);
    }
    public void AddPosition()
    {
        Vector3[] path = new Vector3[15];
        for(int i = 0; i < 15; i++)
        {
            // Points stay 30 pixels inside the left, right and top edges and above the bottom
            // quarter; an 800-pixel-high screen gives y from 200 to 769.
            path[i] = new Vector3(Random.Range(30, Screen.width - 30), Random.Range(Screen.height / 4,Screen.height-  30), 0);
            path [i] = Camera.main.ScreenToWorldPoint (path [i]);
            path [i].z = 0;
        }
        Hashtable ht = new Hashtable ();
        ht.Add ("path", path);
        ht.Add ("time", 35);
        ht.Add ("oncomplete", "AddPosition");
        ht.Add ("easetype", iTween.EaseType.linear);
        iTween.MoveTo (gameObject, ht);
    }
}
