/*
 * Runs a stage-based matching round: NextStage shows a target picture on mPlate and scatters that
 * stage's nine pictures over nine plates, and JudgeImg checks a picked plate against the target. A
 * correct pick moves to the next stage or signals a clear. A wrong pick sends a penalty to the
 * "InGame" object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public Text stageText;
    public Text scoreText;
    public Text gameOverText;
    public GameObject mPlate;
    public int finStage;

    public GameObject[] Plate;
    public Sprite[] Image;

    /// <summary>
    /// Per plate, holds the picture index plus one, so 0 marks a plate not yet filled during the
    /// shuffle.
    /// </summary>
    int[] imgArr = new int[9];
    int ImgMain;
    int stage;

    void Update()
    {

    }

    public void NextStage()
    {
        ImgMain = Random.Range(0, 9);
        // Each stage owns a block of nine sprites, so stage 2 uses Image[18..26].
        mPlate.GetComponent<Image>().sprite = Image[stage * 9 + ImgMain];

        for (int i = 0; i < 9; i++)
        {
            imgArr[i] = 0;
        }

        for (int i = 0; i < 9; i++)
        {
            // num counts down the free plates: with i=2, seven remain, and num is 1 to 7.
            int num = Random.Range(1, 10 - i);
            int cNum = 0;

            // Walks to the num-th still-empty plate, so each picture lands on a distinct free
            // plate.
            for (int j = 0; j < 9; j++)
            {
                if (imgArr[j] == 0) cNum++;

                if (num == cNum)
                {
                    imgArr[j] = i + 1;
                    Plate[j].GetComponent<Image>().sprite = Image[stage * 9 + i];
                    break;
                }

            }
        }
        // Incremented after the layout, so after the first stage stage is 1, which JudgeImg
        // compares with finStage.
        stage++;
        stageText.text = stage + "Stage";
        scoreText.text = stage + "Stage";
        Debug.Log("NextStage");
    }
    public void JudgeImg(int bNum)
    {
        Debug.Log("select" + imgArr[bNum] + "answer" + ImgMain);

        // Subtracting one undoes the offset stored in imgArr.
        if (imgArr[bNum] - 1 == ImgMain)
        {
            if (stage == finStage)
            {
                gameOverText.text = "Clear!";
                GameObject.Find("InGame").SendMessage("Clear");
            }
            else
            {
                NextStage();
            }
        }
        else
        {
            GameObject.Find("InGame").SendMessage("ImgFalse");
            Debug.Log("Wrong");
        }
    }
    public void ResetGame()
    {
        stage = 0;
    }
}
