/*
 * Writes the score, game-over and tutorial labels in Turkish or English, according to the language
 * code stored in player preferences; GamePlayManager.Start calls ChangeTexts once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTextManager : MonoBehaviour
{
    [SerializeField] Text scoreText;
    [SerializeField] Text bestScoreText;
    [SerializeField] Text gameOverText;

    [Space]
    [SerializeField] Text tutoText1;
    [SerializeField] Text tutoText2;
    [SerializeField] Text tutoText3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ChangeTexts()
    {
        // Only the codes "TR" and "EN" are handled; any other value leaves the labels with the
        // text set in the scene.
        if(PlayerPrefsManager.GetLanguage() == "TR")
        {
            scoreText.text = "SKOR";
            // Environment.NewLine splits multi-word labels onto separate lines within one Text
            // element.
            bestScoreText.text = "EN İYİ" + System.Environment.NewLine + "SKOR";
            gameOverText.text = "OYUN BİTTİ";

            tutoText1.text = "EKRANA DOKUNARAK" + System.Environment.NewLine + "TOPU YÖNLENDİRİN";
            tutoText2.text = "YEŞİL DUVARLARI HEDEF ALARAK" + System.Environment.NewLine + "KIRMIZI ENGELLERDEN KAÇININ" + System.Environment.NewLine + "VE HEDEFE ULAŞIN";
            tutoText3.text = "KIRMIZI DUVARLARA VURURSANIZ" + System.Environment.NewLine + "OYUNU KAYBEDERSİNİZ";

        }else if(PlayerPrefsManager.GetLanguage() == "EN")
        {
            scoreText.text = "SCORE";
            bestScoreText.text = "BEST" + System.Environment.NewLine + "SCORE";
            gameOverText.text = "GAME OVER";

            tutoText1.text = "TAP THE SCREEN AND" + System.Environment.NewLine + "CONTROL THE BALL";
            tutoText2.text = "AIM THE GREEN WALLS FOR" + System.Environment.NewLine + "AVOID THE RED WALLS" + System.Environment.NewLine + "AND REACH TO TARGET";
            tutoText3.text = "YOU LOSE IF YOU HIT" + System.Environment.NewLine + "THE RED WALLS";
        }
    }
}
