/*
 * Every 0.3 seconds reads the CheckPointLevel preference and, when it differs from the last value
 * seen, activates the level entries around that checkpoint and deactivates all the others.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject[] levels;
	private int levelCounting;
	private int tempLevelCount;

	void Start () {
		PlayerPrefs.SetInt("CheckPointLevel",0);
		InvokeRepeating("LevelManagemnt",0.3f,0.3f);	
	}

	void LevelManagemnt(){
		levelCounting = PlayerPrefs.GetInt("CheckPointLevel",0);
		// Start stores 0 and tempLevelCount also starts at 0, so nothing is toggled until the
		// checkpoint first changes; until then the scene's own active states stand.
		if (levelCounting != tempLevelCount)
		{
			tempLevelCount = levelCounting;
			for (int i=0;i<levels.Length;i++)
			{
				bool calculateState = CalculateLevel(i);
				if(levels[i].activeInHierarchy!=calculateState)
				{
					levels[i].SetActive(calculateState);
				}
			}
		}
	}

	bool CalculateLevel(int blockNum)
	{
		bool setActive=false;
		int leftLevelCount=0;
		int rightLevelCount=0;
		int middleLevelCount=0;
		leftLevelCount = levelCounting-1;
		middleLevelCount = levelCounting;
		rightLevelCount = levelCounting+1;
		// Checkpoint 3 activates entries 2, 3 and 4; checkpoint 0 activates only 0 and 1, since
		// index -1 matches no entry.
		if (blockNum==leftLevelCount || blockNum ==middleLevelCount  || blockNum==rightLevelCount)
		{
			setActive =true;
		
		}
		else
		{
			setActive=false;
		
		}

		return setActive;
	}

}
