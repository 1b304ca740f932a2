using UnityEngine;

public class AutoLoopPs : MonoBehaviour {
    float totalSecs;
    float startTime;
	// Use this for initialization
	void Start () {
        totalSecs = GameUtils.CalPSLife(gameObject, false);
	}
	
	// Update is called once per frame
	void Update () {
        // startTime counts elapsed seconds; at the particle life the effect replays and the count
        // restarts.
        startTime += Time.deltaTime;
        if(startTime >= totalSecs){
            GameUtils.PlayPS(gameObject);
            startTime = 0;
        }
	}
}
