using UnityEngine;

public class LoopTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;

        // The clip named "Take 001" must exist on this Animation, or the indexer returns null and
        // this line fails.
        GetComponent<Animation>()["Take 001"].speed = .5f;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
