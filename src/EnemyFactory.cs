/*
 * Spawns enemies on a fixed-step timer. FixedUpdate adds up time until it exceeds
 * LevelManager.newEnemySpeed, then calls the DayN roll that matches LevelManager.day; day 25 and
 * above reuse Day25. Each roll sets the enemy field to a prefab name, or skips this tick.
 * InitEnemy loads that prefab from Resources and places it at a spawn point. It then hands the
 * clone by SendMessage to the object named "EnemyFactory", whose CreateEnemy parents the clone
 * and, for archers, claims a free slot in archerPos and sends GoToPos. archerCount and archerPos
 * are shared with ArcherManager.Dead, which frees both.
 */
using UnityEngine;

public class EnemyFactory : MonoBehaviour {

	/// <summary>
	/// Prefab names under the "aloncity/" Resources folder; CreateEnemy recognises archers by
	/// "Archer" in the clone's name.
	/// </summary>
	public static string enemy_Warrior = "WarriorPar";
	public static string enemy_Knight = "KnightPar";
	public static string enemy_Wizard = "WizardPar";
	public static string enemy_WizardMale = "wizard_malePar";
	public static string enemy_Assasin = "assasinPar";
	public static string enemy_City_Guard = "City_guardPar";
	public static string enemy_Archer = "ArcherPar";

	/// <summary>
	/// Only indices 0 to 2 are ever picked, so at least three points are needed.
	/// </summary>
	public Transform[] enemyIniPos;

	private int waveNum = 1;
	/// <summary>
	/// Starting at 100 makes the first spawn happen on the first fixed step, unless newEnemySpeed
	/// is 100 or more.
	/// </summary>
	private float timecount = 100;
	
	private bool waveStart;
	
	private string enemy;

	/// <summary>
	/// Slot flags for archer stop positions: 0 is free and 1 is taken. Indices 1 to 4 match
	/// GoToPos; index 0 is never claimed.
	/// </summary>
	public static int[] archerPos = new int[5];
	/// <summary>
	/// Archers alive or chosen; the rolls allow a new archer only while this is below 4.
	/// </summary>
	public static int archerCount;

	GameObject spawnedEnemy;

	void Start () {
	}
	void Update () 
	{
	}
	void FixedUpdate()
	{
		if (!LevelManager.finishLevel)
		{
			// Uses fixedDeltaTime because this runs in FixedUpdate. For example, with
			// newEnemySpeed 3 and a 0.02 s step, a roll happens about every 150 steps.
			timecount += Time.fixedDeltaTime;
			if(timecount > LevelManager.newEnemySpeed)
			{
				// Reset before rolling, so a roll that skips spawning still waits a full interval.
				timecount = 0;


				if(LevelManager.day == 1)
				{
					Day1();
				}
				else if(LevelManager.day == 2)
				{
					Day2();
				}
				else if(LevelManager.day == 3)
				{
					Day3();
				}
				else if(LevelManager.day == 4)
				{
					Day4();
				}
				else if(LevelManager.day == 5)
				{
					Day5();
				}
				else if(LevelManager.day == 6)
				{
					Day6();
				}
				else if(LevelManager.day == 7)
				{
					Day7();
				}
				else if(LevelManager.day == 8)
				{
					Day8();
				}
				else if(LevelManager.day == 9)
				{
					Day9();
				}
				else if(LevelManager.day == 10)
				{
					Day10();
				}
				else if(LevelManager.day == 11)
				{
					Day11();
				}
				else if(LevelManager.day == 12)
				{
					Day12();
				}
				else if(LevelManager.day == 13)
				{
					Day13();
				}
				
				else if(LevelManager.day == 14)
				{
					Day14();
				}
				
				else if(LevelManager.day == 15)
				{
					Day15();
				}
				
				else if(LevelManager.day == 16)
				{
					Day16();
				}
				
				else if(LevelManager.day == 17)
				{
					Day17();
				}
				
				else if(LevelManager.day == 18)
				{
					Day18();
				}
				
				else if(LevelManager.day == 19)
				{
					Day19();
				}
				
				else if(LevelManager.day == 20)
				{
					Day20();
				}
				
				else if(LevelManager.day == 21)
				{
					Day21();
				}
				
				else if(LevelManager.day == 22)
				{
					Day22();
				}
				
				else if(LevelManager.day == 23)
				{
					Day23();
				}
				
				else if(LevelManager.day == 24)
				{
					Day24();
				}
				else if(LevelManager.day >= 25)
				{
					// >= makes every day past 24 reuse the last table.
					Day25();
				}
			}
		}
	}

	/// <summary>
	/// Rolls 0 to 3: 0 city guard, 1 assassin, 2 warrior, and 3 spawns nothing, so each interval
	/// has a 3/4 chance of an enemy.
	/// </summary>
	void Day1()
	{
		int ran = Random.Range(0, 4);
		if (ran == 0)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 1)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 2)
		{
			enemy = enemy_Warrior;
		}
		
		if (ran != 3)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same three types as Day1, but 0 is the empty result; 1 guard, 2 assassin, 3 warrior.
	/// </summary>
	void Day2()
	{
		int ran = Random.Range(0, 4);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	
	/// <summary>
	/// Rolls 0 to 4: 0 spawns nothing, 1 to 3 are guard, assassin and warrior, and 4 adds archers
	/// at a 1/5 chance.
	/// </summary>
	void Day3()
	{
		int ran = Random.Range(0, 5);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			// At the cap of four archers, a second roll of 0 to 2 picks one of the three melee
			// types, so ran 4 still spawns something.
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				// Counted at selection, before the prefab exists; ArcherManager.Dead decrements
				// it.
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same table as Day3: a 1/5 chance each of nothing, guard, assassin, warrior or archer.
	/// </summary>
	void Day4()
	{
		int ran = Random.Range(0, 5);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Rolls 0 to 6: adds the two wizard types at 5 and 6, so each type and the empty result have a
	/// 1/7 chance.
	/// </summary>
	void Day5()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)//Archer
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same seven-way table as Day5.
	/// </summary>
	void Day6()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)//Archer
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
		
		
	/// <summary>
	/// Same seven-way table as Day5.
	/// </summary>
	void Day7()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)//Archer
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same seven-way table as Day5.
	/// </summary>
	void Day8()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)//Archer
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same seven-way table as Day5.
	/// </summary>
	void Day9()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)//Archer
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Back to the five-way Day3 table, with no wizards: 1/5 each for nothing, guard, assassin,
	/// warrior and archer.
	/// </summary>
	void Day10()
	{
		int ran = Random.Range(0, 5);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
			
	/// <summary>
	/// Same seven-way table as Day5, wizards included.
	/// </summary>
	void Day11()
	{
		int ran = Random.Range(0, 7);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
			
	
	/// <summary>
	/// Rolls 0 to 3: 1 guard, 2 assassin, 3 archer, 0 nothing. A warrior appears only as the
	/// fallback when the archer cap is reached, with a 1/3 chance there.
	/// </summary>
	void Day12()
	{
		int ran = Random.Range(0, 4);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
		
	/// <summary>
	/// Rolls 0 to 7: adds the knight at 7, so each of the seven types and the empty result have a
	/// 1/8 chance.
	/// </summary>
	void Day13()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day14()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day15()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day16()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day17()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day18()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}
	
	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day19()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day20()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day21()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day22()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day23()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		
		if (ran != 0)
		{
			InitEnemy();
		}
	}

	/// <summary>
	/// Same eight-way table as Day13.
	/// </summary>
	void Day24()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		if (ran != 0)
		{
			InitEnemy();
		}
	}
		
	
	/// <summary>
	/// Same eight-way table as Day13; FixedUpdate uses it for day 25 and every later day.
	/// </summary>
	void Day25()
	{
		int ran = Random.Range(0, 8);
		if (ran == 1)
		{
			enemy = enemy_City_Guard;
		}
		else if(ran == 2)
		{
			enemy = enemy_Assasin;
		}
		else if(ran == 3)
		{
			enemy = enemy_Warrior;
		}
		else if(ran == 4)
		{
			if (archerCount < 4)
			{
				enemy = enemy_Archer;
				archerCount ++;
			}
			else
			{
				int ran2 = Random.Range(0, 3);
				if (ran2 == 0)
				{
					enemy = enemy_City_Guard;
				}
				else if(ran2 == 1)
				{
					enemy = enemy_Assasin;
				}
				else if(ran2 == 2)
				{
					enemy = enemy_Warrior;
				}
			}
		}
		else if(ran == 5)
		{
			enemy = enemy_Wizard;
		}
		else if(ran == 6)
		{
			enemy = enemy_WizardMale;
		}
		else if(ran == 7)
		{
			enemy = enemy_Knight;
		}
		if (ran != 0)
		{
			InitEnemy();
		}
	}
		
	

	void InitEnemy()
	{
		// Random.Range with int arguments excludes the upper bound, so this picks index 0, 1 or 2.
		Transform spawnPoint = enemyIniPos[Random.Range(0,3)];
		// Loads the prefab named by the latest roll and clones it at the spawn point's position
		// and rotation.
		GameObject objClone = (GameObject)Instantiate(Resources.Load("aloncity/" + enemy), spawnPoint.position, spawnPoint.rotation);
		GameObject objFactory = GameObject.Find("EnemyFactory");
		// Routes the clone through SendEnemyObj on the object named "EnemyFactory". If no such
		// object is found, the clone is still created but is neither parented nor given a slot.
		if (objFactory != null)
			objFactory.SendMessage("SendEnemyObj", objClone);
	}
	/// <summary>
	/// Stores the clone in spawnedEnemy; CreateEnemy reads it there.
	/// </summary>
	void SendEnemyObj(GameObject enemyObj)
	{
		spawnedEnemy = enemyObj;
		CreateEnemy();
	}
	void CreateEnemy()
	{
		if (spawnedEnemy != null)
		{
			// Groups every spawned enemy under "EnemyGroups".
			spawnedEnemy.transform.parent = GameObject.Find("EnemyGroups").transform;
			// DontRequireReceiver lets enemy types without a GetEnemyName handler ignore the
			// message without an error.
			spawnedEnemy.BroadcastMessage("GetEnemyName", spawnedEnemy.name, SendMessageOptions.DontRequireReceiver);
			// A Unity clone is named after its prefab plus "(Clone)", so "ArcherPar(Clone)"
			// matches here.
			if (spawnedEnemy.name.Contains("Archer"))
			{
				// Scans from slot 1 and claims the first free one. Example: with slots 1 and 2
				// taken, the archer gets slot 3, and GoToPos gives it stop depth 135.
				for(int i = 1; i<=archerPos.Length; i++)
				{
					if (archerPos[i] == 0)
					{
						archerPos[i] = 1;
						spawnedEnemy.BroadcastMessage("GoToPos", i);
						break;
					}
				}
			}
		}
		else
		{
			Debug.LogError("Null");
		}
	}
}
