/*
 * Runs one play session: Awake fits the camera to the screen, and Start decodes
 * levelSelect.levelNum into normal, boss, pro or survival mode. Start then sets the scrolling
 * backdrop and creates the panel and the hero. While the static gPaused flag is clear, Update
 * spawns enemy waves, either by walking the chosen level table round by round through creaEnemy or
 * by building random waves that grow stronger in survival. winGame, loseGame and revive handle the
 * end of a run, keeping progress and coins in PlayerPrefs, and kill loads a level select scene.
 * The object exposes itself through the static Instance set in Awake.
 */
using UnityEngine;

[System.Serializable]
public class background : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; loseGame reaches elPanel through it.
	/// </summary>
	public static background Instance;
	
	/// <summary>
	/// Start gives this object's renderer img1, img2 or img3 when lvlBG is 1, 2 or 3.
	/// </summary>
	public Material img1;
	public Material img2;
	public Material img3;
	/// <summary>
	/// While this is 1, Update returns at once, so no waves, backdrop objects or scrolling happen.
	/// Start sets it for pro levels until startProGame clears it, and revive sets it again. Because
	/// it is static, it keeps its value across scene loads until Start resets it.
	/// </summary>
	public static byte gPaused=0;
	public AudioClip winSnd;
	public AudioClip loseSnd;
	public AudioClip bombSnd;
	
	public Transform boss1Pr;
	public Transform boss2Pr;
	public Transform boss3Pr;
	
	/// <summary>
	/// Loop counter shared by every spawn loop in Update.
	/// </summary>
	int i;
	/// <summary>
	/// Units the backdrop moves down each frame in Update.
	/// </summary>
	float speed = 1;
	public Transform nExplo;
	public Transform nEne;
	public Transform nHero;
	public Transform backB;
	public Transform panelMC;
	public Transform gameSPr;
	public Transform newWinDiag;
	public Transform newLoseDiag;
	public Transform newEne;
	public Transform newBgO;
	public Transform newEndDiag;
	public Transform elHeroe;
	public panel elPanel;
	/// <summary>
	/// Frames until the next extra backB object. It starts at 0, so Update spawns one on the first
	/// unpaused frame.
	/// </summary>
	int backgTimer;
	
	public heroe myHero;
	public int level=1;
	/// <summary>
	/// winGame and loseGame set this to 1 and return early while it is 1, so a second end event in
	/// the same run is ignored. revive sets it back to 0.
	/// </summary>
	public byte gameEnd=0;
	public byte heroDead;
	
	GameObject loadingMC;
	/// <summary>
	/// Backdrop number (1–3) for each normal level, indexed by level-1, so it covers levels 1–15.
	/// levelBGs2 does the same for pro levels.
	/// </summary>
	int[] levelBGs = new int[] {2,2,1,3,2,1,2,2,1,3,2,1,1,3,2};
	int[] levelBGs2 = new int[] {2,1,3,2,3,1,3,1,2,3,3,1,2,1,3};
	public int lvlBG=1;
	/// <summary>
	/// Frames until the next wave check. In the scripted branch of Update it also keeps counting
	/// below zero before startGame, so the first round comes on the first frame after gameReady is
	/// set.
	/// </summary>
	int eneTimer = 10;
	/// <summary>
	/// Spawn ticks still to wait before the next round of myLvl; it is loaded from the third value
	/// of each row.
	/// </summary>
	int sigR;
	/// <summary>
	/// Index of the next row of myLvl to spawn.
	/// </summary>
	int cRon;
	/// <summary>
	/// Number of rows in myLvl. It stays 0 in survival mode, which never reads the table.
	/// </summary>
	int tRounds;
	/// <summary>
	/// Rows of the current level, taken from levels or levels2 in Start.
	/// </summary>
	int[][] myLvl = new int[][]{new int[4]};
	/// <summary>
	/// rTipo, rCant and rEsc hold the wave being built. rTipo is passed on as tipo, rCant gives the
	/// count, and rEsc is the placement scheme. Every loop runs i from 0 to rCant, so rCant+1
	/// enemies are attempted.
	/// </summary>
	int rTipo;
	int rCant;
	int rEsc;
	/// <summary>
	/// Scratch positions stepped by planeW and planeH while placing a formation.
	/// </summary>
	int iX;
	int iY;
	/// <summary>
	/// Gap in world units between neighbouring enemies of one formation.
	/// </summary>
	int planeH=70;
	int planeW=70;
	/// <summary>
	/// creaEnemy raises this. Update treats it as the number of enemies still alive: the level ends
	/// only when it is 0, and waits are cut short when it is low. Something outside this class has
	/// to lower it for a scripted level to be won.
	/// </summary>
	public int totalEnemies;

	/// <summary>
	/// Bombs left; each tiraBomba call uses one and does nothing at 0.
	/// </summary>
	public int nBombs=1;
	
	/// <summary>
	/// Normal-mode tables, one entry per level 1–15, each a list of rows {tipo, rCant, wait,
	/// scheme}. Update spawns a row, then waits about `wait` spawn ticks before the next row.
	/// Example: {1,5,15,6} places 6 enemies with tipo 1 in scheme 6, a diagonal from x 230
	/// leftwards, then waits up to 15 ticks.
	/// </summary>
	int[][][] levels = new int[][][] {
		new int[][] {
			new int[4] {1,5,15,6},
			new int[4] {3,3,15,2},
			new int[4] {2,3,13,8},
			new int[4] {1,4,15,0},
			new int[4] {5,1,10,11},
			new int[4] {2,2,17,0},
			new int[4] {4,5,15,5},
			new int[4] {2,5,15,2},
			new int[4] {3,5,15,7},
			new int[4] {7,3,15,7},
			new int[4] {3,6,15,3},
			new int[4] {6,3,15,3}
				
		},
		new int[][] {
			new int[4] {3,2,15,8},
			new int[4] {4,2,15,1},
			new int[4] {6,4,15,3},
			new int[4] {7,2,15,12},
			new int[4] {8,3,15,8},
			new int[4] {4,5,15,5},
			new int[4] {2,5,15,11},
			new int[4] {4,5,15,2},
			new int[4] {7,3,15,4},
			new int[4] {6,2,15,9},
			new int[4] {9,1,15,5},
			new int[4] {8,2,15,2},
			new int[4] {4,2,15,6},
			new int[4] {5,5,15,8},
			new int[4] {5,3,15,4},
			new int[4] {4,4,15,6},
			new int[4] {6,3,15,10},
			new int[4] {9,2,15,11},
			new int[4] {7,2,15,5},
			new int[4] {6,3,15,12}
						
		},
		new int[][] {
			new int[4] {5,3,15,11},
			new int[4] {7,2,15,2},
			new int[4] {6,4,15,5},
			new int[4] {9,3,15,7},
			new int[4] {8,3,15,12},
			new int[4] {6,5,15,11},
			new int[4] {2,7,15,12},
			new int[4] {4,5,15,5},
			new int[4] {9,3,15,0},
			new int[4] {7,2,15,4},
			new int[4] {10,1,15,3},
			new int[4] {8,2,15,8},
			new int[4] {10,2,15,3},
			new int[4] {5,5,15,5},
			new int[4] {7,3,15,8},
			new int[4] {9,4,15,12},
			new int[4] {8,3,15,13},
			new int[4] {10,2,15,12},
			new int[4] {7,4,15,11},
			new int[4] {6,5,15,13}
						
		},
		new int[][] {
		
			new int[4] {7,7,12,6},
			new int[4] {9,5,12,3},
			new int[4] {8,6,12,4},
			new int[4] {10,4,12,0},
			new int[4] {7,5,12,6},
			new int[4] {5,7,12,4},
			new int[4] {8,6,12,14},
			new int[4] {12,2,12,0},
			new int[4] {9,5,12,4},
			new int[4] {10,4,12,14},
			new int[4] {8,7,12,12},
			new int[4] {11,4,12,5},
			new int[4] {7,7,12,6},
			new int[4] {6,8,12,3},
			new int[4] {11,5,12,0},
			new int[4] {9,6,12,6},
			new int[4] {12,4,12,8},
			new int[4] {10,5,12,11},
			new int[4] {8,8,12,5},
			new int[4] {9,6,12,7}
						
		},
		new int[][] {
			new int[4] {8,5,12,6},
			new int[4] {9,7,12,9},
			new int[4] {12,4,12,10},
			new int[4] {7,7,12,2},
			new int[4] {10,5,12,7},
			new int[4] {13,4,12,12},
			new int[4] {11,5,12,5},
			new int[4] {8,8,12,1},
			new int[4] {14,2,12,6},
			new int[4] {10,5,12,5},
			new int[4] {12,3,12,4},
			new int[4] {9,6,12,0},
			new int[4] {13,4,12,6},
			new int[4] {12,5,12,15},
			new int[4] {15,2,12,2},
			new int[4] {10,6,12,5},
			new int[4] {11,7,12,7},
			new int[4] {14,4,12,14},
			new int[4] {13,5,12,13}
						
		},
		new int[][] {
			new int[4] {9,5,12,8},
			new int[4] {13,2,12,13},
			new int[4] {12,4,12,11},
			new int[4] {16,2,12,4},
			new int[4] {14,3,12,15},
			new int[4] {9,7,12,4},
			new int[4] {14,6,12,8},
			new int[4] {14,4,12,8},
			new int[4] {15,3,12,10},
			new int[4] {13,5,12,4},
			new int[4] {12,6,12,6},
			new int[4] {10,4,12,0},
			new int[4] {13,2,12,5},
			new int[4] {14,6,12,10},
			new int[4] {12,7,12,11},
			new int[4] {13,7,12,6},
			new int[4] {11,5,12,0},
			new int[4] {13,3,12,4}						
		},
		new int[][] {
			new int[4] {13,5,12,5},
			new int[4] {15,4,12,11},
			new int[4] {12,7,12,13},
			new int[4] {16,3,12,6},
			new int[4] {14,5,12,13},
			new int[4] {11,7,12,4},
			new int[4] {13,6,12,12},
			new int[4] {16,4,12,13},
			new int[4] {17,3,12,11},
			new int[4] {15,5,12,5},
			new int[4] {14,6,12,7},
			new int[4] {10,9,12,0},
			new int[4] {16,5,12,7},
			new int[4] {15,6,12,13},
			new int[4] {13,7,12,13},
			new int[4] {14,7,12,8},
			new int[4] {13,5,12,7},
			new int[4] {15,3,12,6}						
		},
		new int[][] {
			new int[4] {14,5,12,2},
			new int[4] {16,5,12,2},
			new int[4] {14,5,12,0},
			new int[4] {15,5,12,4},
			new int[4] {18,5,12,14},
			new int[4] {13,5,12,13},
			new int[4] {17,5,12,0},
			new int[4] {15,5,12,12},
			new int[4] {16,5,12,12},
			new int[4] {17,5,12,0},
			new int[4] {18,5,12,7},
			new int[4] {19,5,12,12},
			new int[4] {16,5,12,15},
			new int[4] {14,5,12,0},
			new int[4] {17,5,12,12},
			new int[4] {15,5,12,8},
			new int[4] {18,5,12,5},
			new int[4] {16,5,12,5},
			new int[4] {14,5,12,12},
			new int[4] {17,5,12,6}						
		},
		new int[][] {
			new int[4] {17,6,12,1},
			new int[4] {18,5,12,5},
			new int[4] {19,4,12,3},
			new int[4] {20,4,12,6},
			new int[4] {22,3,12,2},
			new int[4] {21,5,12,6},
			new int[4] {18,6,12,11},
			new int[4] {23,3,12,15},
			new int[4] {19,5,12,8},
			new int[4] {21,4,12,9},
			new int[4] {22,3,12,7},
			new int[4] {17,5,12,0},
			new int[4] {23,4,12,7},
			new int[4] {19,5,12,3},
			new int[4] {18,6,12,2},
			new int[4] {20,5,12,8},
			new int[4] {22,6,12,14},
			new int[4] {23,5,12,12},
			new int[4] {17,8,12,0},
			new int[4] {20,5,12,4},
			new int[4] {22,5,12,8}						
		},		
		new int[][] {
			new int[4] {19,5,12,9},
			new int[4] {21,5,12,12},
			new int[4] {22,5,12,8},
			new int[4] {24,5,12,3},
			new int[4] {20,5,12,6},
			new int[4] {19,5,12,6},
			new int[4] {21,5,12,4},
			new int[4] {23,5,12,10},
			new int[4] {21,5,12,5},
			new int[4] {22,5,12,13},
			new int[4] {23,5,12,15},
			new int[4] {24,4,12,9},
			new int[4] {27,1,12,9},
			new int[4] {22,5,12,3},
			new int[4] {24,5,12,5},
			new int[4] {24,5,12,7},
			new int[4] {22,5,12,14},
			new int[4] {21,5,12,5},
			new int[4] {25,1,12,6},
			new int[4] {24,5,12,3}						
		},
		new int[][] {
			new int[4] {20,5,12,4},
			new int[4] {23,5,12,10},
			new int[4] {22,5,12,8},
			new int[4] {26,5,12,5},
			new int[4] {21,5,12,8},
			new int[4] {23,5,12,9},
			new int[4] {24,5,12,7},
			new int[4] {26,5,12,13},
			new int[4] {24,5,12,11},
			new int[4] {22,5,12,12},
			new int[4] {23,5,12,4},
			new int[4] {24,5,12,7},
			new int[4] {28,1,12,9},
			new int[4] {25,5,12,8},
			new int[4] {26,5,12,4},
			new int[4] {25,5,12,6},
			new int[4] {24,5,12,15},
			new int[4] {24,5,12,3},
			new int[4] {28,1,12,4},
			new int[4] {25,5,12,6}				
		},
		new int[][] {
			new int[4] {27,5,12,3},
			new int[4] {26,5,12,2},
			new int[4] {25,5,12,5},
			new int[4] {28,5,12,14},
			new int[4] {26,5,12,15},
			new int[4] {24,5,12,12},
			new int[4] {29,5,12,11},
			new int[4] {27,5,12,3},
			new int[4] {30,5,12,1},
			new int[4] {28,5,12,11},
			new int[4] {27,5,12,10},
			new int[4] {29,5,12,12},
			new int[4] {26,5,12,13},
			new int[4] {27,5,12,10},
			new int[4] {31,3,15,0},
			new int[4] {30,5,12,8},
			new int[4] {28,5,12,7},
			new int[4] {29,5,12,6},
			new int[4] {30,5,12,5},
			new int[4] {28,5,12,9},
			new int[4] {27,5,12,10}						
		},
		new int[][] {
			new int[4] {28,8,12,3},
			new int[4] {30,7,12,0},
			new int[4] {31,6,12,2},
			new int[4] {29,7,12,6},
			new int[4] {32,5,12,3},
			new int[4] {31,4,12,8},
			new int[4] {28,7,12,10},
			new int[4] {33,4,12,3},
			new int[4] {30,7,12,9},
			new int[4] {34,4,12,11},
			new int[4] {32,6,12,12},
			new int[4] {31,6,12,14},
			new int[4] {33,4,12,13},
			new int[4] {28,6,12,15},
			new int[4] {29,7,12,6},
			new int[4] {31,5,12,3},
			new int[4] {30,7,12,2},
			new int[4] {32,6,12,6},
			new int[4] {34,4,12,4},
			new int[4] {33,5,12,3},
			new int[4] {34,5,12,5},
			new int[4] {32,6,12,6}						
		},
		new int[][] {
			new int[4] {35,3,17,0},
			new int[4] {33,5,17,4},
			new int[4] {32,7,17,4},
			new int[4] {34,6,15,6},
			new int[4] {36,4,15,10},
			new int[4] {35,5,17,13},
			new int[4] {34,6,15,6},
			new int[4] {37,5,17,0},
			new int[4] {33,6,17,3},
			new int[4] {32,7,15,0},
			new int[4] {34,5,18,7},
			new int[4] {36,3,16,4},
			new int[4] {35,5,18,5},
			new int[4] {38,2,12,3},
			new int[4] {36,5,12,0},
			new int[4] {38,3,12,11},
			new int[4] {37,4,12,12},
			new int[4] {34,6,12,13},
			new int[4] {36,5,12,14},
			new int[4] {35,6,12,15},
			new int[4] {37,5,12,0},
			new int[4] {38,4,22,1}						
		},
		new int[][] {
			new int[4] {39,5,21,6},
			new int[4] {38,6,21,3},
			new int[4] {37,7,21,5},
			new int[4] {40,6,21,8},
			new int[4] {41,5,21,6},
			new int[4] {38,7,21,4},
			new int[4] {36,8,21,6},
			new int[4] {40,5,21,8},
			new int[4] {37,6,21,3},
			new int[4] {41,5,21,4},
			new int[4] {42,4,21,5},
			new int[4] {40,5,21,6},
			new int[4] {39,6,21,7},
			new int[4] {41,4,21,0},
			new int[4] {38,5,21,1},
			new int[4] {37,7,21,2},
			new int[4] {36,8,21,13},
			new int[4] {39,5,21,9},
			new int[4] {40,4,21,12},
			new int[4] {35,8,21,8},
			new int[4] {41,5,21,4},
			new int[4] {40,6,21,6},
			new int[4] {42,6,21,10}
						
		}
	};

	/// <summary>
	/// In this class killedEnemies is only printed in winGame's log. bornEnemies is raised on every
	/// creaEnemy call and, unlike totalEnemies, is never lowered here.
	/// </summary>
	public int killedEnemies;
	public int bornEnemies;
	
	/// <summary>
	/// Pro-mode tables with the same row layout as levels; read when proLevel is 1.
	/// </summary>
	int[][][] levels2 = new int[][][] {
		new int[][] {
			new int[4] {47,5,15,8},
			new int[4] {49,3,15,1},
			new int[4] {48,3,13,13},
			new int[4] {47,4,15,13},
			new int[4] {51,1,10,2},
			new int[4] {48,2,17,14},
			new int[4] {50,5,15,5},
			new int[4] {48,5,15,3},
			new int[4] {49,5,15,10},
			new int[4] {53,3,15,12},
			new int[4] {49,6,15,0},
			new int[4] {52,3,15,10}
				
		},
		new int[][] {
			new int[4] {49,2,15,1},
			new int[4] {50,2,15,0},
			new int[4] {52,4,15,2},
			new int[4] {53,2,15,9},
			new int[4] {54,3,15,0},
			new int[4] {50,5,15,9},
			new int[4] {48,5,15,15},
			new int[4] {50,5,15,12},
			new int[4] {53,3,15,12},
			new int[4] {52,2,15,1},
			new int[4] {55,1,15,3},
			new int[4] {54,2,15,1},
			new int[4] {50,2,15,14},
			new int[4] {51,5,15,2},
			new int[4] {51,3,15,10},
			new int[4] {50,4,15,6},
			new int[4] {52,3,15,6},
			new int[4] {55,2,15,14},
			new int[4] {53,2,15,11},
			new int[4] {52,3,15,7}
						
		},
		new int[][] {
			new int[4] {51,3,15,15},
			new int[4] {53,3,15,13},
			new int[4] {52,4,15,14},
			new int[4] {55,3,15,10},
			new int[4] {54,3,15,1},
			new int[4] {52,5,15,15},
			new int[4] {48,7,15,10},
			new int[4] {50,5,15,14},
			new int[4] {55,3,15,1},
			new int[4] {53,2,15,6},
			new int[4] {56,1,15,10},
			new int[4] {54,2,15,13},
			new int[4] {56,2,15,14},
			new int[4] {51,5,15,5},
			new int[4] {53,3,15,8},
			new int[4] {55,4,15,6},
			new int[4] {54,3,15,14},
			new int[4] {56,2,15,14},
			new int[4] {53,4,15,12},
			new int[4] {52,5,15,2}
						
		},
		new int[][] {
		
			new int[4] {53,7,12,15},
			new int[4] {55,5,12,7},
			new int[4] {54,6,12,7},
			new int[4] {56,4,12,9},
			new int[4] {53,5,12,11},
			new int[4] {51,7,12,15},
			new int[4] {54,6,12,15},
			new int[4] {58,2,12,8},
			new int[4] {55,5,12,11},
			new int[4] {56,4,12,8},
			new int[4] {54,7,12,1},
			new int[4] {57,4,12,13},
			new int[4] {53,7,12,14},
			new int[4] {52,8,12,9},
			new int[4] {57,5,12,5},
			new int[4] {55,6,12,12},
			new int[4] {58,4,12,10},
			new int[4] {56,5,12,2},
			new int[4] {54,8,12,13},
			new int[4] {55,6,12,11}
						
		},
		new int[][] {
			new int[4] {54,5,12,13},
			new int[4] {55,7,12,10},
			new int[4] {58,5,12,6},
			new int[4] {53,7,12,12},
			new int[4] {56,6,12,11},
			new int[4] {59,5,12,2},
			new int[4] {57,5,12,10},
			new int[4] {54,8,12,6},
			new int[4] {60,2,12,13},
			new int[4] {56,5,12,15},
			new int[4] {58,3,12,14},
			new int[4] {55,6,12,10},
			new int[4] {59,4,12,1},
			new int[4] {58,5,12,7},
			new int[4] {61,2,12,8},
			new int[4] {56,6,12,5},
			new int[4] {57,7,12,14},
			new int[4] {60,4,12,8},
			new int[4] {59,5,12,1}
						
		},
		new int[][] {
			new int[4] {55,5,12,15},
			new int[4] {59,2,12,5},
			new int[4] {58,4,12,10},
			new int[4] {62,3,12,6},
			new int[4] {60,3,12,8},
			new int[4] {55,7,12,7},
			new int[4] {60,6,12,2},
			new int[4] {60,4,12,8},
			new int[4] {61,3,12,4},
			new int[4] {59,5,12,7},
			new int[4] {58,6,12,10},
			new int[4] {56,4,12,2},
			new int[4] {59,2,12,6},
			new int[4] {60,6,12,9},
			new int[4] {58,7,12,10},
			new int[4] {59,7,12,14},
			new int[4] {57,5,12,4},
			new int[4] {59,3,12,13}						
		},
		new int[][] {
			new int[4] {59,5,12,14},
			new int[4] {61,4,12,7},
			new int[4] {58,7,12,10},
			new int[4] {62,3,12,2},
			new int[4] {60,5,12,15},
			new int[4] {57,7,12,1},
			new int[4] {59,6,12,3},
			new int[4] {62,4,12,5},
			new int[4] {63,3,12,3},
			new int[4] {61,5,12,13},
			new int[4] {60,6,12,5},
			new int[4] {56,9,12,3},
			new int[4] {62,5,12,9},
			new int[4] {61,6,12,4},
			new int[4] {59,7,12,10},
			new int[4] {60,7,12,12},
			new int[4] {59,5,12,6},
			new int[4] {61,3,12,3}						
		},
		new int[][] {
			new int[4] {60,5,12,0},
			new int[4] {62,5,12,14},
			new int[4] {60,5,12,9},
			new int[4] {61,5,12,15},
			new int[4] {64,5,12,3},
			new int[4] {59,5,12,13},
			new int[4] {63,5,12,7},
			new int[4] {61,5,12,4},
			new int[4] {62,5,12,7},
			new int[4] {63,5,12,6},
			new int[4] {64,5,12,7},
			new int[4] {65,5,12,9},
			new int[4] {62,5,12,7},
			new int[4] {60,5,12,0},
			new int[4] {63,5,12,2},
			new int[4] {61,5,12,7},
			new int[4] {64,5,12,8},
			new int[4] {62,5,12,4},
			new int[4] {60,5,12,10},
			new int[4] {63,5,12,4}						
		},
		new int[][] {
			new int[4] {63,6,12,14},
			new int[4] {64,5,12,8},
			new int[4] {65,4,12,6},
			new int[4] {66,4,12,6},
			new int[4] {68,3,12,7},
			new int[4] {67,5,12,4},
			new int[4] {64,6,12,15},
			new int[4] {69,3,12,6},
			new int[4] {65,5,12,3},
			new int[4] {67,4,12,3},
			new int[4] {68,3,12,4},
			new int[4] {63,5,12,10},
			new int[4] {69,4,12,1},
			new int[4] {65,5,12,15},
			new int[4] {64,6,12,3},
			new int[4] {66,5,12,4},
			new int[4] {68,6,12,1},
			new int[4] {69,5,12,1},
			new int[4] {63,8,12,8},
			new int[4] {66,5,12,9},
			new int[4] {68,5,12,7}						
		},		
		new int[][] {
			new int[4] {65,5,12,5},
			new int[4] {67,5,12,2},
			new int[4] {68,5,12,9},
			new int[4] {70,5,12,12},
			new int[4] {66,5,12,5},
			new int[4] {65,5,12,0},
			new int[4] {67,5,12,6},
			new int[4] {69,5,12,7},
			new int[4] {67,5,12,10},
			new int[4] {68,5,12,11},
			new int[4] {69,5,12,15},
			new int[4] {70,4,12,3},
			new int[4] {73,1,12,15},
			new int[4] {68,5,12,9},
			new int[4] {70,5,12,5},
			new int[4] {70,5,12,2},
			new int[4] {68,5,12,1},
			new int[4] {67,5,12,15},
			new int[4] {71,1,12,14},
			new int[4] {70,5,12,6}						
		},
		new int[][] {
			new int[4] {66,5,12,6},
			new int[4] {69,5,12,3},
			new int[4] {68,5,12,0},
			new int[4] {72,5,12,14},
			new int[4] {67,5,12,0},
			new int[4] {69,5,12,10},
			new int[4] {70,5,12,3},
			new int[4] {72,5,12,2},
			new int[4] {70,5,12,6},
			new int[4] {68,5,12,5},
			new int[4] {69,5,12,9},
			new int[4] {70,5,12,6},
			new int[4] {74,1,12,2},
			new int[4] {71,5,12,5},
			new int[4] {72,5,12,13},
			new int[4] {71,5,12,6},
			new int[4] {70,5,12,9},
			new int[4] {70,5,12,1},
			new int[4] {74,1,12,12},
			new int[4] {71,5,12,13}				
		},
		new int[][] {
			new int[4] {73,5,12,14},
			new int[4] {72,5,12,1},
			new int[4] {71,5,12,3},
			new int[4] {74,5,12,14},
			new int[4] {72,5,12,11},
			new int[4] {70,5,12,9},
			new int[4] {75,5,12,1},
			new int[4] {73,5,12,3},
			new int[4] {76,5,12,1},
			new int[4] {74,5,12,12},
			new int[4] {73,5,12,15},
			new int[4] {75,5,12,11},
			new int[4] {72,5,12,1},
			new int[4] {73,5,12,3},
			new int[4] {77,3,15,12},
			new int[4] {76,5,12,10},
			new int[4] {74,5,12,9},
			new int[4] {75,5,12,7},
			new int[4] {76,5,12,15},
			new int[4] {74,5,12,8},
			new int[4] {73,5,12,14}						
		},
		new int[][] {
			new int[4] {74,8,12,13},
			new int[4] {76,7,12,12},
			new int[4] {77,6,12,1},
			new int[4] {75,7,12,11},
			new int[4] {78,5,12,0},
			new int[4] {77,4,12,14},
			new int[4] {74,7,12,2},
			new int[4] {79,4,12,7},
			new int[4] {76,7,12,3},
			new int[4] {80,4,12,14},
			new int[4] {78,6,12,1},
			new int[4] {77,6,12,14},
			new int[4] {79,4,12,12},
			new int[4] {74,6,12,13},
			new int[4] {75,7,12,12},
			new int[4] {77,5,12,6},
			new int[4] {76,7,12,13},
			new int[4] {78,6,12,5},
			new int[4] {80,4,12,9},
			new int[4] {79,5,12,14},
			new int[4] {80,5,12,1},
			new int[4] {78,6,12,6}						
		},
		new int[][] {
			new int[4] {81,3,17,8},
			new int[4] {79,5,17,13},
			new int[4] {78,7,17,6},
			new int[4] {80,6,15,10},
			new int[4] {82,4,15,13},
			new int[4] {81,5,17,1},
			new int[4] {80,6,15,12},
			new int[4] {83,5,17,6},
			new int[4] {79,6,17,15},
			new int[4] {78,7,15,9},
			new int[4] {80,5,18,3},
			new int[4] {82,3,16,2},
			new int[4] {81,5,18,1},
			new int[4] {84,2,12,13},
			new int[4] {82,5,12,6},
			new int[4] {84,3,12,10},
			new int[4] {83,4,12,6},
			new int[4] {80,6,12,13},
			new int[4] {82,5,12,14},
			new int[4] {81,6,12,1},
			new int[4] {83,5,12,4},
			new int[4] {84,4,22,3}						
		},
		new int[][] {
			new int[4] {85,5,21,10},
			new int[4] {84,6,21,8},
			new int[4] {83,7,21,13},
			new int[4] {86,6,21,3},
			new int[4] {87,5,21,15},
			new int[4] {84,7,21,0},
			new int[4] {82,8,21,3},
			new int[4] {86,5,21,6},
			new int[4] {83,6,21,12},
			new int[4] {87,5,21,5},
			new int[4] {88,4,21,9},
			new int[4] {86,5,21,9},
			new int[4] {85,6,21,7},
			new int[4] {87,4,21,4},
			new int[4] {84,5,21,13},
			new int[4] {83,7,21,7},
			new int[4] {82,8,21,14},
			new int[4] {85,5,21,3},
			new int[4] {86,4,21,2},
			new int[4] {81,8,21,5},
			new int[4] {87,5,21,3},
			new int[4] {86,6,21,12},
			new int[4] {88,6,21,15}
						
		}
	};

	
	Component fbScript;
	/// <summary>
	/// bossLevel is 1 for normal levels 16–18. It stops scripted waves in Update and makes winGame
	/// store bossRealLevel (6, 12 or 18) as progress.
	/// </summary>
	public byte bossLevel;
	public int bossRealLevel;
	/// <summary>
	/// startGame sets this to 1; neither spawning branch of Update runs before then.
	/// </summary>
	public byte gameReady;
		
	/// <summary>
	/// Holds the last value passed to getVideoTotal.
	/// </summary>
	public float totalVid=0.001f;
	
	/// <summary>
	/// Start sets this to 0 for normal levels, 1 for pro (level numbers above 30) and 3 for
	/// survival (level number 100). It selects tables, backdrops, PlayerPrefs keys and the scene
	/// kill loads.
	/// </summary>
	public int proLevel;
	/// <summary>
	/// Survival strength: the lowest tipo of the next random wave, raised by one after each wave.
	/// </summary>
	public int survLevel=1;
	/// <summary>
	/// 1 while a pro level waits on its start panel for startProGame.
	/// </summary>
	public byte showProStartInfo=0;
	
	GameObject proStartMc;

	/// <summary>
	/// Keeps the orthographic view exactly 640 units wide and pins its bottom edge at y = -568.
	/// Example: a 640×960 screen gives mys 1000, size 480 and camera y -88, so the view spans -568
	/// to 392. mys comes from integer division before it becomes a float; for example, a width of
	/// 750 gives 853 rather than 853.33.
	/// </summary>
	void Awake() {
		Application.targetFrameRate = 50;
		float mys = 640000/Screen.width;
		Camera.main.orthographicSize = (Screen.height*mys)/2000;
		
		float resto = -(1136 - (Screen.height*mys)/1000) / 2;
		Vector3 tempVec;
		tempVec = Camera.main.transform.position;
		tempVec.y = resto;
		Camera.main.transform.position = tempVec;
	

		Instance=this;
	
		
		// GameObject.Find only returns active objects, so loadingMC and proStartMc are looked up
		// here while still active. loadingMC is hidden at once until showLoading, and Start hides
		// proStartMc for non-pro levels.
		loadingMC = GameObject.Find("loadingMC");
		proStartMc = GameObject.Find("proStartMc");
		loadingMC.SetActive(false);
		musicScript.firstV=0;
		GameObject elF = GameObject.Find("faceM");
		fbScript = elF.GetComponent("FacebookManager");
	}
	
	/// <summary>
	/// Builds one string from every levels table in array-literal form and logs it. Each row keeps
	/// its count and wait, adds 46 to its first value, and gets a random scheme from 0 to 15, since
	/// int Random.Range excludes the upper bound. No field of the class changes.
	/// </summary>
	public void printNewLvls() {
		string SavedLevel = "private var levels2:Array=[\n";
		for(int i=0;i<levels.Length;i++) {
			SavedLevel += "[";
				
			for(int z=0;z<levels[i].Length;z++) {
				SavedLevel += "[";
				SavedLevel += (levels[i][z][0]+46)+",";
				SavedLevel += levels[i][z][1]+",";
				SavedLevel += levels[i][z][2]+",";

				SavedLevel += Random.Range(0,16);
				


				SavedLevel += "]";
				if(z<levels[i].Length-1)SavedLevel += ",";
			}			
									
			SavedLevel += "]";
			if(i<levels.Length-1)SavedLevel+= ",\n";
		}
			SavedLevel += "];";
		Debug.Log(SavedLevel);
	}
	
	public void getVideoTotal(float por) {
		totalVid = por;
	}
	
	/// <summary>
	/// Opens spawning in Update by setting gameReady; nothing in this class calls it.
	/// </summary>
	public void startGame() {
		gameReady=1;
		Debug.Log("START");
	}
	
	/// <summary>
	/// Closes the pro start panel that Start left open: it unpauses, creates gameSPr, and calls
	/// init again on the hero Start made, with plane 8 instead of the saved hPlane. It depends on
	/// Start having run, since it uses elHeroe and proStartMc.
	/// </summary>
	public void startProGame() {
		showProStartInfo=0;
		gPaused=0;
		proStartMc.SetActive(false);
		Instantiate(gameSPr,new Vector3(0,0,0), Quaternion.identity);

		elHeroe.GetComponent<heroe>().init(8,this,1);
		
		
	}
	
	/// <summary>
	/// Shows the loading panel, switches to menu music and loads the select scene for the mode. For
	/// a proLevel other than 0, 1 or 3, no scene is loaded.
	/// </summary>
	public void kill() {
		showLoading();
		musicScript.Instance.playMenuM();
		if(proLevel==0) {
			Application.LoadLevel("levelSel");
		} else if(proLevel==1) {
			Application.LoadLevel("levelSel2");
		} else if(proLevel==3) {
			Application.LoadLevel("levelSel");
		}
	}
	
	public void Start()
	{
		musicScript.Instance.playGameM();
		gPaused = 0;
		// Decoding the level number: 100 means survival, above 30 means pro level (number-30), for
		// example 33 → pro 3. Any other number is a normal level, and 16–18 are treated as boss
		// levels below.
		level = levelSelect.levelNum;
		if(level==100) {
			proLevel=3;
		} else {
			if(level>30) {
			level-=30;
			proLevel=1;
			showProStartInfo=1;
			gPaused=1;
			}		
		}

		// Pro levels keep proStartMc shown and leave gPaused at 1; startProGame creates gameSPr
		// for them later.
		if(proLevel!=1) {
			proStartMc.SetActive(false);
			Instantiate(gameSPr,new Vector3(0,0,0), Quaternion.identity);
		}


		
		// The else-if chain belongs to the inner if, so boss setup happens only in normal mode.
		// Level 16 becomes a boss1 fight using level 1's backdrop and table, 17 uses boss2 with
		// level 2, and 18 uses boss3 with level 3. bossRealLevel is the progress number winGame
		// stores.
		if(proLevel==0)
		if(level==16) {
			level=1;
			bossLevel=1;
			bossRealLevel=6;
			Transform newBoss =(Transform) Instantiate(boss1Pr,new Vector3(0,0,0), Quaternion.identity);
			newBoss.GetComponent<boss1>().init(this);
		} else if(level==17) {
			level=2;
			bossLevel=1;
			bossRealLevel=12;
			Transform newBoss =(Transform) Instantiate(boss2Pr,new Vector3(0,0,0), Quaternion.identity);
			newBoss.GetComponent<boss2>().init(this);
		} else if(level==18) {
			level=3;
			bossLevel=1;
			bossRealLevel=18;
			Transform newBoss =(Transform) Instantiate(boss3Pr,new Vector3(0,0,0), Quaternion.identity);
			newBoss.GetComponent<boss3>().init(this);
		}
		
		Debug.Log("PRO: "+proLevel+" - "+level);
		// Both arrays are indexed by level-1, so level must be 1–15 by this point. Survival picks
		// 1, 2 or 3 at random.
		if(proLevel==0) {
			lvlBG = levelBGs[level-1];
		} else if(proLevel==1) {
			lvlBG = levelBGs2[level-1];
		} else if(proLevel==3) {
			lvlBG = Random.Range(1,4);
		}
		
		// A value outside 1–3 leaves the renderer's current material in place.
		switch(lvlBG) {
			case 1:
			renderer.material=img1;
			break;
			case 2:
			renderer.material=img2;
			break;
			case 3:
			renderer.material=img3;
			break;
		}

		
		// Four backB objects at fixed positions cover the screen at start; Update adds more over
		// time with the same lvlBG.
		Transform temp = (Transform)Instantiate(backB,new Vector3(0,0,0), Quaternion.identity);
		Vector3 tempVec;
		tempVec = temp.transform.position;
		tempVec.x = 90;
		temp.transform.position = tempVec;

		tempVec=temp.transform.position;
		tempVec.y = 70;
		temp.transform.position = tempVec;
		
		temp.GetComponent<backObj>().init(lvlBG);

		temp = (Transform)Instantiate(backB,new Vector3(0,0,0), Quaternion.identity);
		tempVec=temp.transform.position;
		tempVec.x = -190;
		temp.transform.position = tempVec;
		tempVec=temp.transform.position;
		tempVec.y = -160;
		temp.transform.position = tempVec;
		temp.GetComponent<backObj>().init(lvlBG);
		
		temp = (Transform)Instantiate(backB,new Vector3(0,0,0), Quaternion.identity);
		tempVec=temp.transform.position;
		tempVec.x = -190;
		temp.transform.position = tempVec;
		tempVec=temp.transform.position;
		tempVec.y = 500;
		temp.transform.position = tempVec;
		temp.GetComponent<backObj>().init(lvlBG);
		
		temp = (Transform)Instantiate(backB,new Vector3(0,0,0), Quaternion.identity);
		tempVec=temp.transform.position;
		tempVec.x = 200;
		temp.transform.position = tempVec;
		tempVec=temp.transform.position;
		tempVec.y = 310;
		temp.transform.position = tempVec;
		temp.GetComponent<backObj>().init(lvlBG);
		
		
		// The panel is given this instance through init.
		temp = (Transform)Instantiate(panelMC,new Vector3(0,0,0), Quaternion.identity);
		temp.GetComponent<panel>().init(this);
		
		elHeroe =(Transform) Instantiate(nHero,new Vector3(0,0,0), Quaternion.identity);
		myHero=elHeroe.GetComponent<heroe>();
		
		// The hero uses the saved "hPlane" (1 if none is stored). On pro levels startProGame later
		// calls init again with plane 8.
		elHeroe.GetComponent<heroe>().init(PlayerPrefs.GetInt("hPlane",1),this,1);
		
		// Survival (proLevel 3) leaves myLvl and tRounds untouched, because its waves are random.
		if(proLevel==0) {
			myLvl = levels[level-1];		
			tRounds = myLvl.GetLength(0);
		} else if(proLevel==1) {
			myLvl = levels2[level-1];		
			tRounds = myLvl.GetLength(0);
		}
	}
	
	public void winGame() {
		if(gameEnd==0) {
			// levelF is the progress number to save. In normal mode it skips the boss slots 6, 12
			// and 18: levels 1–5 keep their number, 6–10 gain one (7 → 8), and 11–15 gain two (12
			// → 13 → 14). A boss win stores bossRealLevel and also overwrites level with it. The
			// nested if again limits all of this to normal mode, so pro levels save their own
			// number.
			int levelF=level;
			
			if(proLevel==0)
			if(bossLevel==1) {
				level = bossRealLevel;
				levelF = level;
			} else {
				if(levelF>10) levelF++;
				if(levelF>5) levelF++;
			}

			// Progress is written only when it beats the stored value, so replaying an earlier
			// level never lowers it. Survival saves no progress.
			if(proLevel==0) {
				if(levelF>PlayerPrefs.GetInt("cLvl",0))PlayerPrefs.SetInt("cLvl",levelF);
			} else if(proLevel==1) {
				if(levelF>PlayerPrefs.GetInt("cLvl2",0))PlayerPrefs.SetInt("cLvl2",levelF);
			}
			PlayerPrefs.Save();
			gameEnd=1;
			musicScript.Instance.stopMusic();
			if(musicScript.muted==0) AudioSource.PlayClipAtPoint(winSnd,Camera.main.transform.position);
			// newEndDiag now holds the win dialog.
			newEndDiag =(Transform) Instantiate(newWinDiag,new Vector3(0,0,0), Quaternion.identity);
			Debug.Log("Level: "+level+": "+killedEnemies+"/"+bornEnemies);

		}
	}
	
	/// <summary>
	/// Adds the hero's coins to the saved total for the mode: "moneyPro" for pro, "money" for
	/// normal. Survival stores nothing.
	/// </summary>
	public void updateMoney() {
		if(proLevel<3) {
			
			
			if(proLevel==1) {
				int plrM = elHeroe.GetComponent<heroe>().coins+PlayerPrefs.GetInt("moneyPro",0);
				PlayerPrefs.SetInt("moneyPro",plrM);
			} else {
				int plrM = elHeroe.GetComponent<heroe>().coins + PlayerPrefs.GetInt("money",0);
				PlayerPrefs.SetInt("money",plrM);
			}
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Hero's coins at the moment loseGame ran; revive uses it to undo that deposit and hand the
	/// coins back.
	/// </summary>
	int dieMoney;
	
	/// <summary>
	/// Expects newEndDiag to hold the lose dialog made by loseGame; it sends "revived" to that
	/// dialog and then destroys it. Because loseGame already deposited the coins, they are
	/// subtracted again and given back to the new hero. This way they are counted only once when
	/// the run ends. Example: 200 saved, death with 50 → 250 saved; revive → 200 saved, hero holds
	/// 50.
	/// </summary>
	public void revive() {
		newEndDiag.GetComponent("loseDiag").SendMessage("revived");

		Destroy(newEndDiag.gameObject);
		musicScript.firstV=1;

		if(proLevel<3) {
			
			if(proLevel==1) {
				int plrM = PlayerPrefs.GetInt("moneyPro",0)-dieMoney;
				PlayerPrefs.SetInt("moneyPro",plrM);
			} else {
				int plrM = PlayerPrefs.GetInt("money",0)-dieMoney;
				PlayerPrefs.SetInt("money",plrM);
			}
			PlayerPrefs.Save();
		}
		
		gameEnd=0;
		musicScript.Instance.playGameM();

		heroDead=0;
		// Gives 80 frames before the next wave check once play resumes.
		eneTimer=80;
		elHeroe =(Transform) Instantiate(nHero,new Vector3(0,0,0), Quaternion.identity);
		myHero=elHeroe.GetComponent<heroe>();
		if(proLevel!=1) {
			elHeroe.GetComponent<heroe>().init(PlayerPrefs.GetInt("hPlane",1),this,0);
		} else {
			elHeroe.GetComponent<heroe>().init(8,this,0);
		}
		elHeroe.GetComponent<heroe>().coins = dieMoney;
		// revive leaves the game paused, through both gPaused and the panel's pausar(1).
		gPaused = 1;
		elPanel.pausar(1);
	}
	
	public void loseGame() {
		if(gameEnd==0) {
			heroDead=1;
			// The coins are deposited at death, so they are already saved whatever the player
			// picks in the lose dialog; revive reverses this if chosen.
			dieMoney = elHeroe.GetComponent<heroe>().coins;
			updateMoney();
			gameEnd=1;
			musicScript.Instance.stopMusic();
			if(musicScript.muted==0) AudioSource.PlayClipAtPoint(loseSnd,Camera.main.transform.position);
			newEndDiag =(Transform) Instantiate(newLoseDiag,new Vector3(0,0,0), Quaternion.identity);
			// On boss levels the panel's showLoseMSG flag is raised as well.
			if(bossLevel==1) Instance.elPanel.showLoseMSG=1;
		}
	}
	
	public void showLoading() {
		loadingMC.SetActive(true);
	}
	
	public void tiraBomba() {
		// Each bomb uses one charge and updates the panel count. It creates 25 explosions at
		// random spots (x -280..279, y -400..299), then sends kill to every object tagged Enemy,
		// with point 1 as argument, and to every EnemyBullet, with no argument.
		if(nBombs>0) {
			nBombs--;
			elPanel.setBombs(nBombs);
			for(int k=0;k<25;k++) Instantiate(nExplo, new Vector3(Random.Range(-280,280), Random.Range(-400,300), 0), transform.rotation);
			if(musicScript.muted==0) AudioSource.PlayClipAtPoint(bombSnd,Camera.main.transform.position);
			
			GameObject[] eEnemies;
			eEnemies = GameObject.FindGameObjectsWithTag("Enemy");
			byte point=1;
			foreach (GameObject other in eEnemies) other.SendMessage("kill",point);
			
			eEnemies = GameObject.FindGameObjectsWithTag("EnemyBullet");
			foreach (GameObject other in eEnemies) other.SendMessage("kill");
		}
	}
	
	/// <summary>
	/// Passing (0,0) means a random x from -280 to 279 at y 650, so no enemy can be placed exactly
	/// at the origin. Each call raises both totalEnemies and bornEnemies and passes tipo and tray
	/// to enemy.init.
	/// </summary>
	public void creaEnemy(int tipo, int _x, int _y, int tray) {
		if(_x==0 && _y==0) {
			newEne =(Transform) Instantiate(nEne,new Vector3(Random.Range(-280,280), 650, 0), Quaternion.identity);
		} else {
			newEne =(Transform) Instantiate(nEne,new Vector3(_x, _y, 0), Quaternion.identity);
		}
		newEne.GetComponent<enemy>().init(tipo,this,tray);
		totalEnemies++;
		bornEnemies++;
	}

	public void Update()
	{	
		// While paused, nothing below runs: no waves, no backdrop objects, no scrolling.
		if(gPaused==1) return;
		// Survival: a new random wave is made whenever the timer runs out, as long as the run is
		// ready and not over.
		if(proLevel==3) {
			if(gameReady==1 && eneTimer<=0 && gameEnd==0) {
			
				// rCant 1–5 gives 2 to 6 enemies. rTipo is from survLevel to survLevel+2. rEsc is
				// 1–14, so schemes 0 and 15 never come up here. A rTipo above 92 is replaced by
				// one from 85 to 91.
				rCant = Random.Range(1,6);
				rTipo = Random.Range(survLevel,survLevel+3);
				rEsc = Random.Range(1,15);
				if(rTipo>92) rTipo = Random.Range(85,92);
				
				if(rEsc==0) {
					for(i=0;i<=rCant;i++) {
						creaEnemy(rTipo,0,0,0);
					}
				} else if(rEsc==1) {
					// Schemes 1–3 stack a column above the top edge at x -230, 230 or 0, starting
					// at y 650 and rising 70 per enemy.
					for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
						creaEnemy(rTipo,-230,iY,0);
					}
				} else if(rEsc==2) {
					for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
						creaEnemy(rTipo,230,iY,0);
					}
				} else if(rEsc==3) {					
					for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
						creaEnemy(rTipo,0,iY,0);
					}
				} else if(rEsc==4) {
					// Scheme 4 fills a row from the left. Example: x goes -230, -160, -90, -20,
					// 50, 120, 190; after 190 it is 260, which is past 245 (280-35), so at most 7
					// fit whatever rCant is. Scheme 5 mirrors this from x 230.
					for(iX=-230,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,0);
						iX+=planeW;
						if(iX>280-planeW/2) break;
					}
				} else if(rEsc==5) {					
					for(iX=230,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,0);
						iX-=planeW;
						if(iX<-280+planeW/2) break;
					}
				} else if(rEsc==6) {
					// Schemes 6 and 7 are diagonals: each enemy is 70 further across and 70 higher
					// than the last, starting from the right or the left.
					for(iX=230,iY=650,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,iY,0);
						iX-=planeW;
						iY+=planeH;
						if(iX<-280+planeW/2) break;
					}
				} else if(rEsc==7) {
					for(iX=-230,iY=650,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,iY,0);
						iX+=planeW;
						iY+=planeH;
						if(iX>280-planeW/2) break;
					}
				} else if(rEsc==8) {
					// Schemes 8, 9, 11 and 12 form a column off the left (x -380) or right (x 380)
					// edge. Each starts at y 350 and steps down 70, with trays 1, 2, 6 and 7.
					for(iY=420-planeH,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,-380,iY,1);
						iY-=planeH;
						if(iY<-500+planeH/2) break;
					}
				} else if(rEsc==9) {
					for(iY=420-planeH,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,380,iY,2);
						iY-=planeH;
						if(iY<-500-planeH/2) break;
					}
				} else if(rEsc==10) {
					// Schemes 10, 13, 14 and 15 make a row centred on x 0, with trays 5, 0, 4 and
					// 3. Example: rCant 3 gives start -(3*70)/2 = -105, so enemies sit at -105,
					// -35, 35 and 105. A start below -230 is clamped to -230.
					iX = -(rCant*planeW)/2;
					if(iX<-230) iX = -230;					
					for(i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,5);
						iX+=planeW;
						if(iX>280-planeW/2) break;
					}
				} else if(rEsc==11) {
					for(iY=420-planeH,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,-380,iY,6);
						iY-=planeH;
						if(iY<-500+planeH/2) break;
					}
				} else if(rEsc==12) {
					for(iY=420-planeH,i=0;i<=rCant;i++) {
						creaEnemy(rTipo,380,iY,7);
						iY-=planeH;
						if(iY<-500+planeH/2) break;
					}				
				} else if(rEsc==13) {
					iX = -(rCant*planeW)/2;
					if(iX<-230) iX = -230;					
					for(i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,0);
						iX+=planeW;
						if(iX>280-planeW/2) break;
					}
				} else if(rEsc==14) {
					iX = -(rCant*planeW)/2;
					if(iX<-230) iX = -230;					
					for(i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,4);
						iX+=planeW;
						if(iX>280-planeW/2) break;
					}
				} else if(rEsc==15) {
					iX = -(rCant*planeW)/2;
					if(iX<-230) iX = -230;					
					for(i=0;i<=rCant;i++) {
						creaEnemy(rTipo,iX,650,3);
						iX+=planeW;
						if(iX>280-planeW/2) break;
					}
				}
				survLevel++;
				// Survival waits 150 to 599 frames before the next wave.
				eneTimer = Random.Range(150,600);
			}

			if(eneTimer>0) { 
				eneTimer--;
				// With 2 or fewer enemies left, the wait is dropped and the next wave comes on the
				// following frame.
				if(totalEnemies<=2) eneTimer = 0;
			}
		} else {
			// Scripted levels: after each check eneTimer is reset to 50 and the else branch counts
			// it down. This makes one spawn tick every 51 frames, about once a second at the 50
			// fps target. Boss levels never enter this branch.
			if(gameReady==1 && eneTimer<=0 && gameEnd==0 && bossLevel==0) {
				eneTimer = 50;
				if(cRon<tRounds) {
					// A row is spawned only when its wait has run out; its wait value then loads
					// sigR. Example: a wait of 15 means 15 ticks of decrement before the next row,
					// unless the field thins out first.
					if(sigR<=0) {
						sigR = myLvl[cRon][2];	
						rTipo = myLvl[cRon][0];			
						rCant = myLvl[cRon][1];	
						rEsc = myLvl[cRon][3];	
						if(rEsc==0) {
							for(i=0;i<=rCant;i++) {
								creaEnemy(rTipo,0,0,0);
							}
						} else if(rEsc==1) {
							for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
								creaEnemy(rTipo,-230,iY,0);
							}
						} else if(rEsc==2) {
							for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
								creaEnemy(rTipo,230,iY,0);
							}
						} else if(rEsc==3) {
							
							for(iY=650,i=0;i<=rCant;iY+=planeH,i++) {
								creaEnemy(rTipo,0,iY,0);
							}
						} else if(rEsc==4) {
							for(iX=-230,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,0);
								iX+=planeW;
								if(iX>280-planeW/2) break;
							}
						} else if(rEsc==5) {
							
							for(iX=230,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,0);
								iX-=planeW;
								if(iX<-280+planeW/2) break;
							}
						} else if(rEsc==6) {
							for(iX=230,iY=650,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,iY,0);
								iX-=planeW;
								iY+=planeH;
								if(iX<-280+planeW/2) break;
							}
						} else if(rEsc==7) {
							for(iX=-230,iY=650,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,iY,0);
								iX+=planeW;
								iY+=planeH;
								if(iX>280-planeW/2) break;
							}
						} else if(rEsc==8) {
							for(iY=420-planeH,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,-380,iY,1);
								iY-=planeH;
								if(iY<-500+planeH/2) break;
							}
						} else if(rEsc==9) {
							for(iY=420-planeH,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,380,iY,2);
								iY-=planeH;
								if(iY<-500-planeH/2) break;
							}
						} else if(rEsc==10) {
							iX = -(rCant*planeW)/2;
							if(iX<-230) iX = -230;
							
							for(i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,5);
								iX+=planeW;
								if(iX>280-planeW/2) break;
							}
						} else if(rEsc==11) {
							for(iY=420-planeH,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,-380,iY,6);
								iY-=planeH;
								if(iY<-500+planeH/2) break;
							}
						} else if(rEsc==12) {
							for(iY=420-planeH,i=0;i<=rCant;i++) {
								creaEnemy(rTipo,380,iY,7);
								iY-=planeH;
								if(iY<-500+planeH/2) break;
							}
						} else if(rEsc==13) {
							iX = -(rCant*planeW)/2;
							if(iX<-230) iX = -230;
							
							for(i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,0);
								iX+=planeW;
								if(iX>280-planeW/2) break;
							}
						} else if(rEsc==14) {
							iX = -(rCant*planeW)/2;
							if(iX<-230) iX = -230;
							
							for(i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,4);
								iX+=planeW;
								if(iX>280-planeW/2) break;
							}
						} else if(rEsc==15) {
							iX = -(rCant*planeW)/2;
							if(iX<-230) iX = -230;
							
							for(i=0;i<=rCant;i++) {
								creaEnemy(rTipo,iX,650,3);
								iX+=planeW;
								if(iX>280-planeW/2) break;
							}
						}
						// Moves to the next row; once cRon reaches tRounds, no more rows are
						// spawned.
						cRon++;
					} else {
						// With 3 or fewer enemies alive, the wait ends early so the next row
						// follows on the next tick.
						if(totalEnemies<=3) {
							sigR = 0;
						} else {
							sigR--;
						}
					}
				} else if(totalEnemies==0) {
					// With all rows spawned and no enemy left, the level is won. winGame sets
					// gameEnd, which keeps this branch from running again.
					eneTimer = -1;
					winGame();
				}
			} else {
				// This also runs before startGame and on boss levels, so eneTimer goes below zero
				// there. That is why the first row appears on the very first ready frame.
				eneTimer--;
			}
		}
		
		// More backB objects keep appearing with the same lvlBG, 30 to 149 frames apart.
		if(backgTimer==0) {
			newBgO =(Transform) Instantiate(backB,new Vector3(0,0,0), Quaternion.identity);
			newBgO.GetComponent<backObj>().init(lvlBG);
			backgTimer = Random.Range(30,150);
		} else {
			backgTimer--;
		}
		
		// Scrolls this object down one speed step per frame until y reaches -568, then puts it
		// back to 568. This wraps over a span of 1136, the reference height used in Awake.
		if(transform.position.y > -568) {
			Vector3 tempVec;
			tempVec=transform.position;
			tempVec.y-=speed;
			transform.position=tempVec;
		} else {
			Vector3 tempVec;
			tempVec=transform.position;
			tempVec.y=568;
			transform.position=tempVec;
		}
		
		
		// Holds the object at exactly -568 for that frame; on the next frame the check above sends
		// it back to 568.
		if(transform.position.y <= -568) {
			Vector3 tempVec;
			tempVec=transform.position;
			tempVec.y=-568;
			transform.position=tempVec;
		}
	}
}
