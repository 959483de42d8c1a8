using DG.Tweening;
using UnityEngine;

public class GetName : MonoBehaviour
{
    /// <summary>
    /// Shared by every card; it holds the last clicked card's object name and stays null until the
    /// first click.
    /// </summary>
    public static string clickedCardName;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        clickedCardName = transform.name;
        print(clickedCardName + "-");
    }
}
