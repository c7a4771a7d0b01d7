/*
 * Counts a displayed score up by 20 per second toward fMaxScore, and raises that cap by 10 once
 * every 102 frames, so the number keeps climbing in steps.
 */
using UnityEngine;

public class MosueOver : MonoBehaviour {

    public GameObject _goScore;
    public float fMaxScore;
    int timer;
    float Score;
	// Use this for initialization
	void Start () {
        timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
        Scoring();
        Delay();
	}
    void Scoring()
    {
        if(Score<fMaxScore)
        {
            Score += Time.deltaTime * 20;
            // The score is cast to int, so 37.9 is displayed as "37".
            _goScore.GetComponent<TextMesh>().text = ((int)Score).ToString();
        }
    }
    void Delay()
    {
        if (timer > 100)
        {
            timer = 0;
            fMaxScore += 10;
        }
        else
            timer++;
    }
}
