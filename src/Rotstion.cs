using UnityEngine;

public class Rotstion : MonoBehaviour
{
    public float rotationvalue = 0f;
    public float time = .5f;
    
    // Start is called before the first frame update
    void Start()
    {
        // Starts at -rotationvalue so the loop swings evenly; 10 gives -10 to +10, assuming a
        // start at z 0.
        gameObject.transform.Rotate(new Vector3(0, 0, -rotationvalue));
        iTween.RotateTo(gameObject,iTween.Hash("z", rotationvalue, "time", time,"looptype","pingpong","easetype", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
