/*
 * Holds shared game state in one lazily created instance reached through Instance; the private
 * constructor keeps other code from creating its own.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public bool check;
    public int questionCounter = 1;
    public bool b_isRateCall;
    public string currentBoxName;
    public string currentRibbonName;
    public string sceneName;
    public Vector2 oldPos;
    public int i;
    public string bg;
    public int eat;
    public bool reward;
	public bool rewardedFailed;

    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            // The first read creates the object and later reads return that same one, so its field
            // values last for the whole run.
            if(instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
