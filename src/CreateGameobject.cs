/*
 * Spawns the monsters for each fight stage between pairs of walls, and moves to the next stage
 * when the shared monster list empties. FightGlobel.part picks which group CreateMonsters builds,
 * every spawned clone goes into FightGlobel.monstersArray, and Update watches that list's count.
 * When the count reaches zero, the stage number goes up and the wall at the new stage index
 * becomes a trigger, so it stops blocking. The next group then spawns beyond that wall.
 */
using UnityEngine;

public class CreateGameobject : MonoBehaviour {
    public GameObject monster1;
    public GameObject monster2;
    public GameObject monster3;
    public GameObject monsterboss;
    
    /// <summary>
    /// Wall x positions bound each stage; stage 2 reads walls[3], so at least four walls are
    /// needed.
    /// </summary>
    public GameObject[] walls;

    // Use this for initialization
    void Start () {
        CreateMonsters();
    }
    //这个函数用来创建怪物，根据两堵墙相对应的怪物
    void CreateMonsters()
    {
        if (FightGlobel.part == 0)
        {
            // The first group's count is Global.whichMap, so on map 0 no monsters of that type
            // appear.
            for (int i = 0; i < Global.whichMap; i++)
            {
                // Each monster's x is random between 15 units past the stage's left wall and 5
                // units before its right wall. Example: walls at x 0 and 40 give an x from 15 to
                // 35.
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x +15f, walls[FightGlobel.part+1].transform.position.x -5f);
                GameObject monsterclone = (GameObject)Instantiate(monster2, new Vector3(x, -0.6f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            for (int i = 0; i < 10; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster1, new Vector3(x, -0.8f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
        }
        if (FightGlobel.part == 1)
        {
            // Stages 1 and 2 mix Global.whichMap monster3 clones with five each of monster1 and
            // monster2, each type at its own fixed spawn height.
            for (int i = 0; i < Global.whichMap; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster3, new Vector3(x, -0.4f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            for (int i = 0; i < 5; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster1, new Vector3(x, -0.8f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            for (int i = 0; i < 5; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster2, new Vector3(x, -0.6f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
        }
        if (FightGlobel.part == 2)
        {
            for (int i = 0; i < Global.whichMap; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster3, new Vector3(x, -0.4f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            for (int i = 0; i < 5; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster1, new Vector3(x, -0.8f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            for (int i = 0; i < 5; i++)
            {
                float x = UnityEngine.Random.Range(walls[FightGlobel.part].transform.position.x + 15f, walls[FightGlobel.part + 1].transform.position.x - 5f);
                GameObject monsterclone = (GameObject)Instantiate(monster2, new Vector3(x, -0.6f, 0), Quaternion.identity);
                FightGlobel.monstersArray.Add(monsterclone);
            }
            // The boss is placed at a fixed x of 90 rather than between the walls, and it joins
            // the same list, so the count includes it.
            GameObject monsterbossclone = (GameObject)Instantiate(monsterboss, new Vector3(90, 0.14f, 0), Quaternion.identity);
            FightGlobel.monstersArray.Add(monsterbossclone);

        }
    }
    void Update()
    {
        // The increment comes first so the checks below see the new stage in the same frame.
        // Example: clearing stage 0 makes part 1, which opens walls[1] and spawns whichMap + 10
        // monsters at once.
        if (FightGlobel.monstersArray.Count == 0)
        {
            FightGlobel.part++;
        }
        if (FightGlobel.monstersArray.Count == 0 && FightGlobel.part == 1)
        {
            walls[1].GetComponent<BoxCollider>().isTrigger = true;
            
            CreateMonsters();
        }
        if (FightGlobel.monstersArray.Count == 0 && FightGlobel.part == 2)
        {
            walls[2].GetComponent<BoxCollider>().isTrigger = true;
            
            CreateMonsters();

        }
    }

}
