/// <summary>
/// The tables of the planes (index = plane - 1, with 8 the pro plane), the weapons (index = weapon
/// id - 1) and the cannons (row = number of cannons - 1, one entry per cannon).
/// </summary>
public class data {
	public static int[] pArmor = new int[] {50,65,80,100,120,140,165,165};
	public static int[] pCoin = new int[] {550,560,570,580,590,600,620,550};
	// Every slot count stays within 1..4, the length of the hero's cannon arrays.
	public static int[] pSlots = new int[] {1,2,2,3,3,4,4,4};

	// Table speed in frames: heroe keeps 70 percent of it as the cooldown.
	public static int[] wepSpd = new int[] {20,18,18,16,16,15,14,14,13,13,12,12,11,11,10,10,9,9,8,8,7,7};
	public static int[] wepDmg = new int[] {5,6,7,8,9,10,12,14,16,18,21,24,28,32,37,43,49,56,64,73,83,95};
	// 0 plain, 1 freezes, 2 burns.
	public static int[] wepEfx = new int[] {0,0,0,1,0,2,0,1,0,2,0,1,0,2,0,1,0,2,0,1,0,2};

	public static int[][] canonAdjustments = new int[][] {
		new int[] {0},
		new int[] {-15,15},
		new int[] {-22,0,22},
		new int[] {-30,-10,10,30}
	};
	// Degrees from straight up, positive to the right.
	public static int[][] canonRotations = new int[][] {
		new int[] {0},
		new int[] {0,0},
		new int[] {-8,0,8},
		new int[] {-12,-4,4,12}
	};
}
