/*
 * On Start, creates twenty enemy icons in ten rows of two, 33 units apart. They begin at (865,
 * 725) and go downward, and each one is kept in a static list.
 */
using UnityEngine;
using System.Collections.Generic;

public class InterfaceAI : MonoBehaviour {

    public GameObject InterfAITank;
    Vector3 PosInterfAI = new Vector3(865,725,0);
    public static List<GameObject> InterfaceAIList = new List<GameObject>();

    void Start()
    {
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 2; y++)
            {
                GameObject icon = Instantiate(InterfAITank, PosInterfAI, Quaternion.identity);
                // Example: each row's second icon sits at x 898; the tenth row sits at y 725 − 9 ×
                // 33 = 428.
                PosInterfAI.x = PosInterfAI.x + 33;
                InterfaceAIList.Add(icon);
            }
            PosInterfAI.x = 865;
            PosInterfAI.y = PosInterfAI.y - 33;
        }
    }


}
