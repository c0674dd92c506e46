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
        // After 1.2 s of running the gold stops and gets one push.
        if(_time >= 1.2f)
        {
            _time = 0;
            IsRun = false;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-10f, 30f));
        }
    }
}
