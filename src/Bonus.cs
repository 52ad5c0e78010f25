/*
 * Runs a spinning strip of bonus images and then presents the one that stops nearest the check
 * marker. StartBonusGame sets isStart and disables both buttons, then StartGame scrolls every
 * image for a random whole number of seconds, wrapping images that pass minx to the right of their
 * neighbour. When time runs out it calls Check, which picks the nearest image and starts
 * AwardAnimation. AwardAnimation clears isStart and re-enables the buttons at its end, so isStart
 * blocks a second start and BackBonusGame for the whole spin plus award.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bonus : MonoBehaviour
{
    public Button btnBonusBack;
    public Button btnBonusStart;
    public Image[] imgBonus;
    public Image check;
    public AnimationCurve ac;
    public AnimationCurve ac2;
    private float minx;
    public bool isStart;
    /// <summary>
    /// True whenever no spin or award animation is in progress.
    /// </summary>
    public bool IsOK { get { return !isStart; } }

    public void StartBonusGame()
    {
        if (isStart)
            return;

        isStart = true;
        btnBonusBack.interactable = false;
        btnBonusStart.interactable = false;
        StartCoroutine(StartGame());
    }

    public void BackBonusGame()
    {
        if (isStart)
            return;
        // Hides the parent of the check marker; this call is ignored while isStart is set.
        check.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Coroutine for start bonus game
    /// </summary>
    /// <returns></returns>
    IEnumerator StartGame()
    {
        minx = -477;
        float timer = 0;
        // The int overloads exclude the maximum, so s is 200 to 399 and t is 7 to 10 seconds.
        float s = UnityEngine.Random.Range(200, 400);
        float speed = 0;
        int t = UnityEngine.Random.Range(7, 11);
        while (timer <= t)
        {
            // Yielding a plain value waits exactly one frame.
            yield return 1f;
            timer += Time.deltaTime;
            // Speed is zero where ac evaluates to 1 and negative below it, which reverses
            // Translate along Vector3.left; for example, a curve value of 0.5 with s = 300 gives
            // -150.
            speed = (ac.Evaluate(timer / t) - 1) * s;
            for (int i = 0; i < this.imgBonus.Length; i++)
            {
                imgBonus[i].rectTransform.Translate(Vector3.left * Time.deltaTime * speed);
            }
            // Images are wrapped in index order, so image i is placed after image i-1 even when
            // i-1 moved this frame; image 0 goes after the last image instead.
            for (int i = 0; i < this.imgBonus.Length; i++)
            {
                if (imgBonus[i].rectTransform.localPosition.x <= minx)
                {
                    if (i == 0)
                    {
                        // Every wrap uses imgBonus[0]'s width as the spacing, so the strip stays
                        // evenly spaced only if all images share that width.
                        imgBonus[0].rectTransform.localPosition = new Vector3(imgBonus[imgBonus.Length - 1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[0].rectTransform.localPosition.y, imgBonus[0].rectTransform.localPosition.z);
                    }
                    else
                    {
                        imgBonus[i].rectTransform.localPosition = new Vector3(imgBonus[i - 1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[i - 1].rectTransform.localPosition.y, imgBonus[i - 1].rectTransform.localPosition.z);
                    }
                }
            }
        }
        Check();
    }
    /// <summary>
    /// Check which bonus and show it.
    /// </summary>
    public void Check()
    {
        // Starts from index 0 and replaces it only on a strictly smaller world-space distance, so
        // ties keep the lower index.
        int nearest = 0;
        for (int i = 0; i < imgBonus.Length; i++)
        {
            if (Vector3.Distance(check.transform.position, imgBonus[i].transform.position) < Vector3.Distance(check.transform.position, imgBonus[nearest].transform.position))
            {
                nearest = i;
            }
        }
        ShowAward(imgBonus[nearest].rectTransform);
    }

    /// <summary>
    /// Show award by index.
    /// </summary>
    /// <param name="rct"></param>
    public void ShowAward(RectTransform rct)
    {
        StartCoroutine(AwardAnimation(rct));
    }

    IEnumerator AwardAnimation(RectTransform rct)
    {
        check.gameObject.SetActive(false);
        // Moving it to the last sibling draws it above the other images during the award.
        rct.SetAsLastSibling();
        Vector3 oldPos = rct.position;
        Vector3 tempPos = check.transform.position;
        Vector3 tempScale = Vector3.one;
        float timer = 0;
        // The timeline runs 0 to 0.5 s move to the marker, 0 to 2 s scale by ac2 doubled, 2 to 4.5
        // s hold, and 4.5 to 5 s return.
        while (timer < 5)
        {
            // timer is advanced before the checks, so the last pass can run with timer just over
            // 5; Lerp clamps t to 1, and the image ends exactly at oldPos.
            yield return 1f;
            timer += Time.deltaTime;
            if (timer <= 2)
            {
                if (timer < 0.5f)
                {
                    rct.position = Vector3.Lerp(oldPos, tempPos, timer * 2);
                }
                tempScale.x = ac2.Evaluate(timer / 2) * 2;
                tempScale.y = ac2.Evaluate(timer / 2) * 2;
                rct.localScale = tempScale;
            }
            if (timer > 4.5)
            {
                rct.position = Vector3.Lerp(tempPos, oldPos, (timer - 4.5f) * 2);
                // Each frame lerps from the current scale rather than a fixed start, so the shrink
                // eases toward Vector3.one.
                rct.localScale = Vector3.Lerp(rct.localScale, Vector3.one, (timer - 4.5f) * 2);
            }
        }
        this.isStart = false;
        check.gameObject.SetActive(true);
        btnBonusBack.interactable = true;
        btnBonusStart.interactable = true;
    }
}
