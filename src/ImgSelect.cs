/*
 * Relays a plate button's index to the "InGame" object's JudgeImg.
 */
using UnityEngine;

public class ImgSelect : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void SendNum(int num)
    {
        Debug.Log("selected" + num);
        GameObject.Find("InGame").SendMessage("JudgeImg", num);
    }
}
