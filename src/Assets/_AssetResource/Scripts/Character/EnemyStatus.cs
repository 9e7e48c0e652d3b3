/*
 * Holds one enemy's battle stats and rewards, and fills them from a table keyed on
 * ThisGameGlobal.enemyId. setupEnemyStatus sets fixed or random current stats and resets each
 * prev_ counterpart to -1. EnemyUpdate draws a stat only when it differs from its prev_ copy, then
 * copies it across, so the -1 forces the first draw. The id and flag are globals that
 * EnemyUpdate.createNewEnemy writes before it instantiates, so setup must run while they still
 * describe this enemy.
 */
using UnityEngine;

public class EnemyStatus: MonoBehaviour {
	
	public string enemy_Name;
	public int enemy_Level;
	public int enemy_HP;
	public int enemy_MAXHP;
	public int enemy_MP;
	public int enemy_ATK;
	public int enemy_DEF;
	public int enemy_MAGIC;
	public int enemy_SPEED;
	
	/// <summary>
	/// These are the last values EnemyUpdate drew. After setup they hold -1, which no stat below
	/// can equal, because every stat is set to zero or more.
	/// </summary>
	public string prev_enemy_Name;
	public int prev_enemy_Level;
	public int prev_enemy_HP;
	public int prev_enemy_MAXHP;
	public int prev_enemy_MP;
	public int prev_enemy_ATK;
	public int prev_enemy_DEF;
	public int prev_enemy_MAGIC;
	public int prev_enemy_SPEED;
	
	public int getEXP;
	public int getGold;
	public string eventFlagValue;
	
	[SerializeField]
	public string Enemy_Name{
		get{ return enemy_Name; }
		set{ enemy_Name = value; }
	}
	[SerializeField]
	public int Enemy_Level{
		get{ return enemy_Level; }
		set{ enemy_Level = value; }
	}
	[SerializeField]
	public int Enemy_HP{
		get{ return enemy_HP; }
		set{ enemy_HP = value; }
	}
		[SerializeField]
	public int Enemy_MAXHP{
		get{ return enemy_MAXHP; }
		set{ enemy_MAXHP = value; }
	}
	[SerializeField]
	public int Enemy_MP{
		get{ return enemy_MP; }
		set{ enemy_MP = value; }
	}
	[SerializeField]
	public int Enemy_ATK{
		get{ return enemy_ATK; }
		set{ enemy_ATK = value; }
	}
	[SerializeField]
	public int Enemy_DEF{
		get{ return enemy_DEF; }
		set{ enemy_DEF = value; }
	}
	[SerializeField]
	public int Enemy_MAGIC{
		get{ return enemy_MAGIC; }
		set{ enemy_MAGIC = value; }
	}
	[SerializeField]
	public int Enemy_SPEED{
		get{ return enemy_SPEED; }
		set{ enemy_SPEED = value; }
	}
	
	public void setupEnemyStatus(){
		//各データセット
		switch(ThisGameGlobal.enemyId){
			case 1:
				enemy_Name = "スライムゼリー";
				enemy_Level = 1;
				// Unity's integer Random.Range excludes its upper bound, so HP here is 2 or 3, and
				// MAXHP copies whichever value was rolled.
				enemy_HP = Random.Range(2, 4);
				enemy_MAXHP = enemy_HP;
				enemy_MP = 1;
				enemy_ATK = Random.Range(3, 5);
				enemy_DEF = Random.Range(0, 2);
				enemy_MAGIC = Random.Range(0, 3);
				enemy_SPEED = Random.Range(0, 2);
				getEXP = 1;
				getGold = 1;
				//prev
				prev_enemy_Name = "スライムゼリー";
				prev_enemy_Level = -1;
				prev_enemy_HP = -1;
				prev_enemy_MAXHP = -1;
				prev_enemy_MP = -1;
				prev_enemy_ATK = -1;
				prev_enemy_DEF = -1;
				prev_enemy_MAGIC = -1;
				prev_enemy_SPEED = -1;
			break;
			case 2:
				enemy_Name = "フェアリービー";
				enemy_Level = 3;
				enemy_HP = Random.Range(6, 10);
				enemy_MAXHP = enemy_HP;
				enemy_MP = 1;
				enemy_ATK = Random.Range(5, 7);
				enemy_DEF = Random.Range(2, 5);
				enemy_MAGIC = Random.Range(4, 10);
				enemy_SPEED = Random.Range(3, 6);
				getEXP = 2;
				getGold = 1;
				//prev
				prev_enemy_Name = "フェアリービー";
				prev_enemy_Level = -1;
				prev_enemy_HP = -1;
				prev_enemy_MAXHP = -1;
				prev_enemy_MP = -1;
				prev_enemy_ATK = -1;
				prev_enemy_DEF = -1;
				prev_enemy_MAGIC = -1;
				prev_enemy_SPEED = -1;
			break;
			case 3:
				enemy_Name = "おばけねこ";
				enemy_Level = 99;
				enemy_HP = 1;
				enemy_MAXHP = enemy_HP;
				enemy_MP = 1;
				enemy_ATK = 999;
				enemy_DEF = 999;
				enemy_MAGIC = 1;
				enemy_SPEED = 999;
				getEXP = 1;
				//prev
				prev_enemy_Name = "おばけねこ";
				prev_enemy_Level = -1;
				prev_enemy_HP = -1;
				prev_enemy_MAXHP = -1;
				prev_enemy_MP = -1;
				prev_enemy_ATK = -1;
				prev_enemy_DEF = -1;
				prev_enemy_MAGIC = -1;
				prev_enemy_SPEED = -1;
			break;
			case 4:
				enemy_Name = "マミー";
				enemy_Level = 5;
				enemy_HP = 12;
				enemy_MAXHP = enemy_HP;
				enemy_MP = 0;
				enemy_ATK = 10;
				enemy_DEF = 3;
				enemy_MAGIC = 1;
				enemy_SPEED = 5;
				getEXP = 5;
				getGold = 1;
				//prev
				prev_enemy_Name = "マミー";
				prev_enemy_Level = -1;
				prev_enemy_HP = -1;
				prev_enemy_MAXHP = -1;
				prev_enemy_MP = -1;
				prev_enemy_ATK = -1;
				prev_enemy_DEF = -1;
				prev_enemy_MAGIC = -1;
				prev_enemy_SPEED = -1;
			break;
			// Any other id gets the same ranges as id 1, under a placeholder name.
			default:
				enemy_Name = "no name";
				enemy_Level = 1;
				enemy_HP = Random.Range(2, 4);
				enemy_MAXHP = enemy_HP;
				enemy_MP = 1;
				enemy_ATK = Random.Range(3, 5);
				enemy_DEF = Random.Range(0, 2);
				enemy_MAGIC = Random.Range(0, 3);
				enemy_SPEED = Random.Range(0, 2);
				getEXP = 1;
				//prev
				prev_enemy_Name = "xxx";
				prev_enemy_Level = -1;
				prev_enemy_HP = -1;
				prev_enemy_MAXHP = -1;
				prev_enemy_MP = -1;
				prev_enemy_ATK = -1;
				prev_enemy_DEF = -1;
				prev_enemy_MAGIC = -1;
				prev_enemy_SPEED = -1;
			break;
		}
		
		// This is copied after the switch, so every id, including unknown ones, takes the flag
		// that was passed to createNewEnemy.
		eventFlagValue = ThisGameGlobal.enemyFlagValue;
	}

}
