using UnityEngine;

public class GoldMove : MonoBehaviour {

    public bool IsRun = false;
    public float Speed;
    public float _time = 0;
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update()
    {
        if (IsRun)
        {
            this.transform.Translate(Vector3.left * Speed);
            _time += Time.deltaTime;
        }
        // _time is never reset here, so once 1.2 s has built up, IsRun stays false and the force
        // is applied again every frame.
        if(_time >= 1.2f)
        {
            IsRun = false;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-10f, 30f));
        }
    }
}
