/*
 * When an object tagged Player enters the trigger, the scene's car controller is parented to
 * objToAnim and frozen in place. The controls object is hidden, and the third-person camera takes
 * the stored height and distance. objToAnim's Animator is switched on 1.1 s later.
 */
using UnityEngine;

public class MakeAnimtrue : MonoBehaviour {

    public GameObject objToAnim;
    public GameObject playerCar;
    public GameObject controlsObj;
    public float dist;
    public float height;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            playerCar = FindObjectOfType<RCC_CarControllerV3>().gameObject;
            Invoke("MakeAnimTrue", 1.1f);
            // Turning the box collider off makes the sequence run only once.
            GetComponent<BoxCollider>().enabled = false;
            playerCar.gameObject.transform.parent = objToAnim.transform;
            playerCar.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            controlsObj.gameObject.SetActive(false);
            RCC_Camera.obj.TPSHeight = height;
            RCC_Camera.obj.TPSDistance = dist;
        }
    }

    void MakeAnimTrue()
    {
        objToAnim.gameObject.GetComponent<Animator>().enabled = true;
    }
}
