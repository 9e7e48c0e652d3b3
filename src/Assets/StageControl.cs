/*
 * Maps stage numbers to stage object names, scene names and the following stage number. The tens
 * digit picks the map (0, 10, 20, 30, 40) and the units digit picks the part. Units 0, 1 and 2
 * give the A, B and C names, while 3, 4 and any unlisted number give an empty string.
 * getStageGameObject finds a stage object through getStageName, and setNextStagePosition uses that
 * lookup to place a stage.
 */
using UnityEngine;

public class StageControl : MonoBehaviour
{
	public static string getStageName( int _num )
	{
		// For example, 21 gives Stage003_B, and 5 matches no case, so it returns the empty
		// default.
		string stageName = string.Empty;
		switch( _num )
		{
		case 0:
			stageName = "Stage001_A";
			break;
		case 1:
			stageName = "Stage001_B";
			break;
		case 2:
			stageName = "Stage001_C";
			break;
		case 3:
			stageName = string.Empty;
			break;
		case 4:
			stageName = string.Empty;
			break;


		case 10:
			stageName = "Stage002_A";
			break;
		case 11:
			stageName = "Stage002_B";
			break;
		case 12:
			stageName = "Stage002_C";
			break;
		case 13:
			stageName = string.Empty;
			break;
		case 14:
			stageName = string.Empty;
			break;


		case 20:
			stageName = "Stage003_A";
			break;
		case 21:
			stageName = "Stage003_B";
			break;
		case 22:
			stageName = "Stage003_C";
			break;
		case 23:
			stageName = string.Empty;
			break;
		case 24:
			stageName = string.Empty;
			break;


		case 30:
			stageName = "Stage004_A";
			break;
		case 31:
			stageName = "Stage004_B";
			break;
		case 32:
			stageName = "Stage004_C";
			break;
		case 33:
			stageName = string.Empty;
			break;
		case 34:
			stageName = string.Empty;
			break;


		case 40:
			stageName = "Stage005_A";
			break;
		case 41:
			stageName = "Stage005_B";
			break;
		case 42:
			stageName = "Stage005_C";
			break;
		case 43:
			stageName = string.Empty;
			break;
		case 44:
			stageName = string.Empty;
			break;
		}
		
		return stageName;
	}
	
	public static string getStageSceneName( int _num )
	{
		// Uses the same numbering as getStageName. For example, 0 gives Rumia_Stage001A, the scene
		// SelectMap_update loads for map 0.
		string stageName = string.Empty;
		switch( _num )
		{
		case 0:
			stageName = "Rumia_Stage001A";
			break;
		case 1:
			stageName = "Rumia_Stage001B";
			break;
		case 2:
			stageName = "Rumia_Stage001C";
			break;
		case 3:
			stageName = string.Empty;
			break;
		case 4:
			stageName = string.Empty;
			break;
			
			
		case 10:
			stageName = "Rumia_Stage002A";
			break;
		case 11:
			stageName = "Rumia_Stage002B";
			break;
		case 12:
			stageName = "Rumia_Stage002C";
			break;
		case 13:
			stageName = string.Empty;
			break;
		case 14:
			stageName = string.Empty;
			break;
			
			
		case 20:
			stageName = "Rumia_Stage003A";
			break;
		case 21:
			stageName = "Rumia_Stage003B";
			break;
		case 22:
			stageName = "Rumia_Stage003C";
			break;
		case 23:
			stageName = string.Empty;
			break;
		case 24:
			stageName = string.Empty;
			break;
			
			
		case 30:
			stageName = "Rumia_Stage004A";
			break;
		case 31:
			stageName = "Rumia_Stage004B";
			break;
		case 32:
			stageName = "Rumia_Stage004C";
			break;
		case 33:
			stageName = string.Empty;
			break;
		case 34:
			stageName = string.Empty;
			break;
			
			
		case 40:
			stageName = "Rumia_Stage005A";
			break;
		case 41:
			stageName = "Rumia_Stage005B";
			break;
		case 42:
			stageName = "Rumia_Stage005C";
			break;
		case 43:
			stageName = string.Empty;
			break;
		case 44:
			stageName = string.Empty;
			break;
		}
		
		return stageName;
	}
	
	public static GameObject getStageGameObject( int _num )
	{
		// Looks the object up by the name that getStageName returns for the same number.
		return Module_ThisGame.getGameObjectFromName( StageControl.getStageName( _num ) );
	}
	
	public static int getNextStageNum( int _num )
	{
		// Any number not listed, such as 3 or 43, returns this default of 1.
		int nextNum = 1;
		
		switch( _num )
		{
		//Stage1
		case 0:
			nextNum = 1;
			break;
		case 1:
			nextNum = 2;
			break;
		case 2:
			nextNum = 3;
			break;
			
			//Stage2
		case 10:
			nextNum = 11;
			break;
		case 11:
			nextNum = 12;
			break;
		// The last part of a map leads to units digit 3, for example 12 to 13, and both name
		// lookups map 13 to the empty string.
		case 12:
			nextNum = 13;
			break;
			
			//Stage3
		case 20:
			nextNum = 21;
			break;
		case 21:
			nextNum = 22;
			break;
		case 22:
			nextNum = 23;
			break;
			
			//Stage4
		case 30:
			nextNum = 31;
			break;
		case 31:
			nextNum = 32;
			break;
		case 32:
			nextNum = 33;
			break;
			
			//Stage5
		case 40:
			nextNum = 41;
			break;
		case 41:
			nextNum = 42;
			break;
		case 42:
			nextNum = 43;
			break;
		}
		
		return nextNum;
	}

	public static void setNextStagePosition( int _nextStageNum )
	{
		GameObject gObj = StageControl.getStageGameObject( _nextStageNum );
		Transform tf = gObj.GetComponent<Transform>();
		// The Vector2 converts to a Vector3 with z set to 0, so the stage is placed at local x 9.5
		// with y and z at zero.
		tf.localPosition = new Vector2( 9.5f, 0 );
	}
}
