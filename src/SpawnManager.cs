/*
 * Every second while the game runs, spawns a random prefab at a random x and a height 5 above the
 * previous spawn. Every three seconds it places a key 2 units above the latest spawn point.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject[] prefabs;
    public GameObject keys;
    int index;
    float posx;
    int posy = 10;
    Vector3 pos;
    playercontrol pc;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("spawn", 1, 1);
        InvokeRepeating("spawnKey", 1, 3);
        pc = GameObject.Find("Character").GetComponent<playercontrol>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void spawn()
    {
        if (!pc.gameOver)
        {
            
            // The integer Range excludes its maximum, so index is 1, 2 or 3.
            index = Random.Range(1, 4);
            posx = Random.Range(-10, 10);
            // Heights climb from 10, so the first spawn is at 15, then 20, 25 and so on.
            posy += 5;
            pos = new Vector3(posx, posy, 0);
            Instantiate(prefabs[index], pos, prefabs[index].transform.rotation);
        }

    }

    void spawnKey()
    {
        if (!pc.gameOver)
        {
            Instantiate(keys, pos + new Vector3(0, 2, 0), keys.transform.rotation);
            
        }
    }
}
