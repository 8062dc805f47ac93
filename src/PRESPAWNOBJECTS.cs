/*
 * Builds pools of inactive copies of projectile, circle and hit-spark prefabs when the object
 * awakes. Each public list is replaced in Awake, then filled from one prefab field by a
 * fixed-count loop: 9 copies for each of the four electric and power blast lists, 25 for each of
 * the two hit-spark lists and 5 for each of the other twenty, 186 objects in all. Awake runs
 * before the Start methods of objects loaded with this one, so the pools exist by then. Nothing in
 * this class reactivates, returns or grows a pooled object.
 */
using System.Collections.Generic;
using UnityEngine;

public class PRESPAWNOBJECTS : MonoBehaviour
{
    /// <summary>
    /// Filled from electricBlastRight and electricBlastLeft respectively.
    /// </summary>
    public List<GameObject> electricBlastList;
    public List<GameObject> electricBlastLeftList;

    /// <summary>
    /// Filled from regHitSpark and powerHitSpark respectively; at 25 each these are the largest
    /// pools.
    /// </summary>
    public List<GameObject> regHitSparkList;
    public List<GameObject> powerHitSparkList;

    /// <summary>
    /// Despite the circle names, these twelve lists are filled from the yellowLaser and redLaser
    /// prefab fields whose colour, side and position words match their own.
    /// </summary>
    public List<GameObject> yellowCircleRightMiddle;
    public List<GameObject> yellowCircleRightTop;
    public List<GameObject> yellowCircleRightBottom;
    public List<GameObject> yellowCircleLeftMiddle;
    public List<GameObject> yellowCircleLeftTop;
    public List<GameObject> yellowCircleLeftBottom;
    public List<GameObject> redCircleRightMiddle;
    public List<GameObject> redCircleRightTop;
    public List<GameObject> redCircleRightBottom;
    public List<GameObject> redCircleLeftMiddle;
    public List<GameObject> redCircleLeftTop;
    public List<GameObject> redCircleLeftBottom;

    /// <summary>
    /// Filled from bigYellowCircleL/R and bigRedCircleL/R, where the prefab's final L or R matches
    /// the list's side.
    /// </summary>
    public List<GameObject> bigYellowCircleLeft;
    public List<GameObject> bigYellowCircleRight;
    public List<GameObject> bigRedCircleLeft;
    public List<GameObject> bigRedCircleRight;

    /// <summary>
    /// regSonicBoomRight comes from playerBossSlashRight and regSonicBoomLeft from
    /// playerBossSlashLeft.
    /// </summary>
    public List<GameObject> regSonicBoomRight;
    public List<GameObject> regSonicBoomLeft;

    /// <summary>
    /// redSonicBoomLeftList comes from playerBossSlashPower and redSonicBoomRightList from
    /// playerBossSlashRightPower.
    /// </summary>
    public List<GameObject> redSonicBoomLeftList;
    public List<GameObject> redSonicBoomRightList;

    /// <summary>
    /// powerBlastLeftList comes from playerBossBlastPower and powerBlastRightList from
    /// playerBossBlastRightPower.
    /// </summary>
    public List<GameObject> powerBlastLeftList;
    public List<GameObject> powerBlastRightList;

    /// <summary>
    /// Prefab sources set in the inspector; the class only passes them to Instantiate and never
    /// activates them itself.
    /// </summary>
    public GameObject electricBlastRight;
    public GameObject electricBlastLeft;

    public GameObject yellowLaserRightMiddle;
    public GameObject yellowLaserRightTop;
    public GameObject yellowLaserRightBottom;
    public GameObject yellowLaserLeftMiddle;
    public GameObject yellowLaserLeftTop;
    public GameObject yellowLaserLeftBottom;
    public GameObject redLaserRightMiddle;
    public GameObject redLaserRightTop;
    public GameObject redLaserRightBottom;
    public GameObject redLaserLeftMiddle;
    public GameObject redLaserLeftTop;
    public GameObject redLaserLeftBottom;

    public GameObject bigYellowCircleR;
    public GameObject bigRedCircleR;
    public GameObject bigYellowCircleL;
    public GameObject bigRedCircleL;

    /// <summary>
    /// Sources for the sonic boom and power blast pools; the list each feeds is named differently
    /// from the prefab.
    /// </summary>
    public GameObject playerBossSlashLeft;
    public GameObject playerBossSlashRight;
    public GameObject playerBossSlashPower;
    public GameObject playerBossSlashRightPower;
    public GameObject playerBossBlastPower;
    public GameObject playerBossBlastRightPower;

    public GameObject regHitSpark;
    public GameObject powerHitSpark;


    /// <summary>
    /// Each loop instantiates the prefab with no parent and deactivates the copy before listing it,
    /// so a pooled copy's Start waits until it is first activated. If a prefab field is empty
    /// Instantiate throws, Awake stops there and every later list keeps its inspector contents.
    /// </summary>
    private void Awake()
    {
        // Assigning a new list discards whatever the inspector held, so pool sizes come only from
        // the loop counts.
        electricBlastList = new List<GameObject>();
        for (int i = 0; i < 9; i++)
        {
            GameObject objR = Instantiate(electricBlastRight);
            objR.SetActive(false);
            electricBlastList.Add(objR);
        }



        electricBlastLeftList = new List<GameObject>();
        for (int i = 0; i < 9; i++)
        {
            GameObject objL = Instantiate(electricBlastLeft);
            objL.SetActive(false);
            electricBlastLeftList.Add(objL);
        }


        // Sparks get 25 copies each, the only pools larger than nine.
        regHitSparkList = new List<GameObject>();
        for (int i = 0; i < 25; i++)
        {
            GameObject regS = Instantiate(regHitSpark);
            regS.SetActive(false);
            regHitSparkList.Add(regS);
        }

        powerHitSparkList = new List<GameObject>();
        for (int i = 0; i < 25; i++)
        {
            GameObject powerS = Instantiate(powerHitSpark);
            powerS.SetActive(false);
            powerHitSparkList.Add(powerS);
        }

        // Power blast pools follow the electric blast size of nine.
        powerBlastLeftList = new List<GameObject>();
        for (int i = 0; i < 9; i++)
        {
            GameObject objPowL = Instantiate(playerBossBlastPower);
            objPowL.SetActive(false);
            powerBlastLeftList.Add(objPowL);
        }



        powerBlastRightList = new List<GameObject>();
        for (int i = 0; i < 9; i++)
        {
            GameObject objPowR = Instantiate(playerBossBlastRightPower);
            objPowR.SetActive(false);
            powerBlastRightList.Add(objPowR);
        }

        // Every pool from here down holds five copies.
        regSonicBoomRight = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objS3 = Instantiate(playerBossSlashRight);
            objS3.SetActive(false);
            regSonicBoomRight.Add(objS3);
        }

        regSonicBoomLeft = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objS4 = Instantiate(playerBossSlashLeft);
            objS4.SetActive(false);
            regSonicBoomLeft.Add(objS4);
        }

        redSonicBoomLeftList = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objS1 = Instantiate(playerBossSlashPower);
            objS1.SetActive(false);
            redSonicBoomLeftList.Add(objS1);
        }

        redSonicBoomRightList = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objS2 = Instantiate(playerBossSlashRightPower);
            objS2.SetActive(false);
            redSonicBoomRightList.Add(objS2);
        }

        // Yellow pools are built right side first, top to bottom order middle, top, bottom; red
        // pools below are built left side first.
        yellowCircleRightMiddle = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY1 = Instantiate(yellowLaserRightMiddle);
            objY1.SetActive(false);
            yellowCircleRightMiddle.Add(objY1);
        }

        yellowCircleRightTop = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY2 = Instantiate(yellowLaserRightTop);
            objY2.SetActive(false);
            yellowCircleRightTop.Add(objY2);
        }

        yellowCircleRightBottom = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY3 = Instantiate(yellowLaserRightBottom);
            objY3.SetActive(false);
            yellowCircleRightBottom.Add(objY3);
        }

        yellowCircleLeftMiddle = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY4 = Instantiate(yellowLaserLeftMiddle);
            objY4.SetActive(false);
            yellowCircleLeftMiddle.Add(objY4);
        }

        yellowCircleLeftTop = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY5 = Instantiate(yellowLaserLeftTop);
            objY5.SetActive(false);
            yellowCircleLeftTop.Add(objY5);
        }

        yellowCircleLeftBottom = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objY6 = Instantiate(yellowLaserLeftBottom);
            objY6.SetActive(false);
            yellowCircleLeftBottom.Add(objY6);
        }

        redCircleLeftMiddle = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR1 = Instantiate(redLaserLeftMiddle);
            objR1.SetActive(false);
            redCircleLeftMiddle.Add(objR1);
        }

        redCircleLeftTop = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR2 = Instantiate(redLaserLeftTop);
            objR2.SetActive(false);
            redCircleLeftTop.Add(objR2);
        }

        redCircleLeftBottom = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR3 = Instantiate(redLaserLeftBottom);
            objR3.SetActive(false);
            redCircleLeftBottom.Add(objR3);
        }

        redCircleRightMiddle = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR4 = Instantiate(redLaserRightMiddle);
            objR4.SetActive(false);
            redCircleRightMiddle.Add(objR4);
        }

        redCircleRightTop = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR5 = Instantiate(redLaserRightTop);
            objR5.SetActive(false);
            redCircleRightTop.Add(objR5);
        }

        redCircleRightBottom = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objR6 = Instantiate(redLaserRightBottom);
            objR6.SetActive(false);
            redCircleRightBottom.Add(objR6);
        }

        // The four big circle pools close out Awake.
        bigYellowCircleRight = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objB1 = Instantiate(bigYellowCircleR);
            objB1.SetActive(false);
            bigYellowCircleRight.Add(objB1);
        }

        bigYellowCircleLeft = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objB2 = Instantiate(bigYellowCircleL);
            objB2.SetActive(false);
            bigYellowCircleLeft.Add(objB2);
        }

        bigRedCircleLeft = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objB3 = Instantiate(bigRedCircleL);
            objB3.SetActive(false);
            bigRedCircleLeft.Add(objB3);
        }

        bigRedCircleRight = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objB4 = Instantiate(bigRedCircleR);
            objB4.SetActive(false);
            bigRedCircleRight.Add(objB4);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
