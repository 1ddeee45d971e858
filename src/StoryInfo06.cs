/*
 * Writes fixed ActType, Powerful and SkillPower numbers into the node slots of a sparse set of
 * entries in the MapContentArr array handed to the static SetMap method. Each statement is a
 * constant assignment: nothing is read back, compared or computed from another field, so one call
 * always leaves the same numbers and the blocks could run in any order. Entries below index 5000
 * fill node slots 0 to 2, and entries from 5001 upward fill slots 0 to 4. Indices that are not
 * listed, and slots past those written, keep whatever they held before the call.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo06 : MonoBehaviour {


	/// <summary>
	/// Needs MapContentArr long enough to reach index 5841, and a non-null NodeContentArr in every
	/// entry it touches: at least three elements below index 5000 and five from 5001 on. If an
	/// index is out of range or an array is missing, the line that hits it throws and the method
	/// stops there. Blocks already run stay written, because nothing is undone. ActType comes in
	/// bands by index: 1 for indices 0 to 208, 2 for 1001 to 2206, and 3 from 3001 to the end. The
	/// method is static and uses no component state, so it can be called without an instance.
	/// </summary>
	public static void SetMap( AreaContent[] AreaContentArr, MapContent[] SaveMapContentArr, MapContent[] MapContentArr, MapFormula[] FormulaArr, SigilData[] SigilArr )
	{
		//001_00_00_barele
		MapContentArr[0].NodeContentArr[0].ActType = 1;
		// Map 0, slot 0. Slot 1 below gets 1863, which is exactly 1.5 times this 1242. The same
		// 1.5 step recurs at map 3 (1446 to 2169) and map 6 (1650 to 2475). Slot 2 at 1965 is the
		// largest Powerful in this map.
		MapContentArr[0].NodeContentArr[0].Powerful = 1242;
		// In maps 0, 3, 6 and 9 of this run, slots 0 and 1 get SkillPower 0 and only slot 2 gets a
		// nonzero value. The maps between them give all three slots a nonzero SkillPower.
		MapContentArr[0].NodeContentArr[0].SkillPower = 0;
		MapContentArr[0].NodeContentArr[1].ActType = 1;
		MapContentArr[0].NodeContentArr[1].Powerful = 1863;
		MapContentArr[0].NodeContentArr[1].SkillPower = 0;
		MapContentArr[0].NodeContentArr[2].ActType = 1;
		MapContentArr[0].NodeContentArr[2].Powerful = 1965;
		// Slot 2 is the only slot of map 0 with a nonzero SkillPower, so any change to that map's
		// skill figure lands on this line alone.
		MapContentArr[0].NodeContentArr[2].SkillPower = 288;
		//001_00_01_balka
		MapContentArr[1].NodeContentArr[0].ActType = 1;
		// In map 1, slot 2 gets 810, the smallest Powerful of the map, while slots 0 and 1 rise
		// from 2016 to 2688. Maps 4, 7 and 10 repeat this low third slot with 930, 1050 and 2148.
		MapContentArr[1].NodeContentArr[0].Powerful = 2016;
		// SkillPower differs between slot 0 (230) and slot 1 (205) here, while maps 4 and 7 give
		// both slots the same value (250 and 267). Each line sets one field of one node, so the
		// slots are not linked in code.
		MapContentArr[1].NodeContentArr[0].SkillPower = 230;
		MapContentArr[1].NodeContentArr[1].ActType = 1;
		MapContentArr[1].NodeContentArr[1].Powerful = 2688;
		MapContentArr[1].NodeContentArr[1].SkillPower = 205;
		MapContentArr[1].NodeContentArr[2].ActType = 1;
		MapContentArr[1].NodeContentArr[2].Powerful = 810;
		MapContentArr[1].NodeContentArr[2].SkillPower = 268;
		//001_00_02_bart
		MapContentArr[2].NodeContentArr[0].ActType = 1;
		// Slots 0 and 1 of map 2 get the same pair, 2892 and 482. They are separate assignments,
		// so editing one slot leaves the other unchanged. Slot 2 gets the largest SkillPower of
		// the map, 891.
		MapContentArr[2].NodeContentArr[0].Powerful = 2892;
		MapContentArr[2].NodeContentArr[0].SkillPower = 482;
		MapContentArr[2].NodeContentArr[1].ActType = 1;
		MapContentArr[2].NodeContentArr[1].Powerful = 2892;
		MapContentArr[2].NodeContentArr[1].SkillPower = 482;
		MapContentArr[2].NodeContentArr[2].ActType = 1;
		MapContentArr[2].NodeContentArr[2].Powerful = 2520;
		MapContentArr[2].NodeContentArr[2].SkillPower = 891;
		//001_00_03_bazu
		MapContentArr[3].NodeContentArr[0].ActType = 1;
		// Map 3 has the same shape as map 0: Powerful 1446, then 1.5 times that (2169), then 2271.
		// Only slot 2 gets a skill value.
		MapContentArr[3].NodeContentArr[0].Powerful = 1446;
		MapContentArr[3].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3].NodeContentArr[1].ActType = 1;
		MapContentArr[3].NodeContentArr[1].Powerful = 2169;
		MapContentArr[3].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3].NodeContentArr[2].ActType = 1;
		MapContentArr[3].NodeContentArr[2].Powerful = 2271;
		MapContentArr[3].NodeContentArr[2].SkillPower = 307;
		//001_00_04_joru
		MapContentArr[4].NodeContentArr[0].ActType = 1;
		// Map 4 gives slots 0 and 1 an equal SkillPower of 250, while slot 2 has the lowest
		// Powerful (930) but a slightly higher SkillPower (285).
		MapContentArr[4].NodeContentArr[0].Powerful = 2322;
		MapContentArr[4].NodeContentArr[0].SkillPower = 250;
		MapContentArr[4].NodeContentArr[1].ActType = 1;
		MapContentArr[4].NodeContentArr[1].Powerful = 3096;
		MapContentArr[4].NodeContentArr[1].SkillPower = 250;
		MapContentArr[4].NodeContentArr[2].ActType = 1;
		MapContentArr[4].NodeContentArr[2].Powerful = 930;
		MapContentArr[4].NodeContentArr[2].SkillPower = 285;
		//001_00_05_baraa
		MapContentArr[5].NodeContentArr[0].ActType = 1;
		// Map 5 puts 3300 on both slots 0 and 1. Slot 2 has a lower Powerful, 2844, but nearly
		// double the SkillPower: 946 against 518.
		MapContentArr[5].NodeContentArr[0].Powerful = 3300;
		MapContentArr[5].NodeContentArr[0].SkillPower = 518;
		MapContentArr[5].NodeContentArr[1].ActType = 1;
		MapContentArr[5].NodeContentArr[1].Powerful = 3300;
		MapContentArr[5].NodeContentArr[1].SkillPower = 518;
		MapContentArr[5].NodeContentArr[2].ActType = 1;
		MapContentArr[5].NodeContentArr[2].Powerful = 2844;
		MapContentArr[5].NodeContentArr[2].SkillPower = 946;
		//001_00_06_baraf
		MapContentArr[6].NodeContentArr[0].ActType = 1;
		// 1650 times 1.5 gives the 2475 in slot 1. Slot 2's 2628 is the same number that map 7
		// writes into its slot 0 just below.
		MapContentArr[6].NodeContentArr[0].Powerful = 1650;
		MapContentArr[6].NodeContentArr[0].SkillPower = 0;
		MapContentArr[6].NodeContentArr[1].ActType = 1;
		MapContentArr[6].NodeContentArr[1].Powerful = 2475;
		MapContentArr[6].NodeContentArr[1].SkillPower = 0;
		MapContentArr[6].NodeContentArr[2].ActType = 1;
		MapContentArr[6].NodeContentArr[2].Powerful = 2628;
		MapContentArr[6].NodeContentArr[2].SkillPower = 290;
		//001_00_07_baraz
		MapContentArr[7].NodeContentArr[0].ActType = 1;
		// Map 7, slot 0, reuses 2628 from map 6's slot 2. 3504 in slot 1 is 2628 times 4/3 (876
		// times 4).
		MapContentArr[7].NodeContentArr[0].Powerful = 2628;
		MapContentArr[7].NodeContentArr[0].SkillPower = 267;
		MapContentArr[7].NodeContentArr[1].ActType = 1;
		MapContentArr[7].NodeContentArr[1].Powerful = 3504;
		MapContentArr[7].NodeContentArr[1].SkillPower = 267;
		MapContentArr[7].NodeContentArr[2].ActType = 1;
		MapContentArr[7].NodeContentArr[2].Powerful = 1050;
		MapContentArr[7].NodeContentArr[2].SkillPower = 303;
		//001_00_08_doru
		MapContentArr[8].NodeContentArr[0].ActType = 1;
		// Slots 0 and 1 of map 8 both get 3708, the same number map 9 writes into its slot 1
		// below.
		MapContentArr[8].NodeContentArr[0].Powerful = 3708;
		MapContentArr[8].NodeContentArr[0].SkillPower = 560;
		MapContentArr[8].NodeContentArr[1].ActType = 1;
		MapContentArr[8].NodeContentArr[1].Powerful = 3708;
		MapContentArr[8].NodeContentArr[1].SkillPower = 560;
		MapContentArr[8].NodeContentArr[2].ActType = 1;
		MapContentArr[8].NodeContentArr[2].Powerful = 3270;
		MapContentArr[8].NodeContentArr[2].SkillPower = 987;
		//001_00_09_doxu
		MapContentArr[9].NodeContentArr[0].ActType = 1;
		// Map 9 uses a 4/3 step instead of the 1.5 step of maps 0, 3 and 6: 2781 divided by 3 is
		// 927, and 927 times 4 is 3708.
		MapContentArr[9].NodeContentArr[0].Powerful = 2781;
		MapContentArr[9].NodeContentArr[0].SkillPower = 0;
		MapContentArr[9].NodeContentArr[1].ActType = 1;
		MapContentArr[9].NodeContentArr[1].Powerful = 3708;
		MapContentArr[9].NodeContentArr[1].SkillPower = 0;
		MapContentArr[9].NodeContentArr[2].ActType = 1;
		MapContentArr[9].NodeContentArr[2].Powerful = 2934;
		MapContentArr[9].NodeContentArr[2].SkillPower = 378;
		//001_00_10_doxa
		MapContentArr[10].NodeContentArr[0].ActType = 1;
		// 3912 times 1.25 gives slot 1's 4890. Slot 2 drops to 2148 and has the highest SkillPower
		// of the map, 605.
		MapContentArr[10].NodeContentArr[0].Powerful = 3912;
		MapContentArr[10].NodeContentArr[0].SkillPower = 285;
		MapContentArr[10].NodeContentArr[1].ActType = 1;
		MapContentArr[10].NodeContentArr[1].Powerful = 4890;
		MapContentArr[10].NodeContentArr[1].SkillPower = 285;
		MapContentArr[10].NodeContentArr[2].ActType = 1;
		MapContentArr[10].NodeContentArr[2].Powerful = 2148;
		MapContentArr[10].NodeContentArr[2].SkillPower = 605;
		//001_00_11_doxe
		MapContentArr[11].NodeContentArr[0].ActType = 1;
		// Map 11 is the last entry of the 0 to 11 run. The next block jumps to index 100, so
		// indices 12 to 99 are never written here and keep their previous contents.
		MapContentArr[11].NodeContentArr[0].Powerful = 5145;
		MapContentArr[11].NodeContentArr[0].SkillPower = 588;
		MapContentArr[11].NodeContentArr[1].ActType = 1;
		MapContentArr[11].NodeContentArr[1].Powerful = 5145;
		MapContentArr[11].NodeContentArr[1].SkillPower = 588;
		MapContentArr[11].NodeContentArr[2].ActType = 1;
		MapContentArr[11].NodeContentArr[2].Powerful = 5652;
		MapContentArr[11].NodeContentArr[2].SkillPower = 1133;
		//001_01_00_berty
		MapContentArr[100].NodeContentArr[0].ActType = 1;
		// Index 100 starts the second run of ActType 1 maps. 3087 to 4116 is the 4/3 step again:
		// 3087 divided by 3 is 1029, and 1029 times 4 is 4116.
		MapContentArr[100].NodeContentArr[0].Powerful = 3087;
		MapContentArr[100].NodeContentArr[0].SkillPower = 0;
		MapContentArr[100].NodeContentArr[1].ActType = 1;
		MapContentArr[100].NodeContentArr[1].Powerful = 4116;
		MapContentArr[100].NodeContentArr[1].SkillPower = 0;
		MapContentArr[100].NodeContentArr[2].ActType = 1;
		MapContentArr[100].NodeContentArr[2].Powerful = 4320;
		MapContentArr[100].NodeContentArr[2].SkillPower = 383;
		//001_01_01_berone
		MapContentArr[101].NodeContentArr[0].ActType = 1;
		// Slot 0's 4320 equals map 100's slot 2. Slot 1's 5400 is 4320 times 1.25.
		MapContentArr[101].NodeContentArr[0].Powerful = 4320;
		MapContentArr[101].NodeContentArr[0].SkillPower = 303;
		MapContentArr[101].NodeContentArr[1].ActType = 1;
		MapContentArr[101].NodeContentArr[1].Powerful = 5400;
		MapContentArr[101].NodeContentArr[1].SkillPower = 303;
		MapContentArr[101].NodeContentArr[2].ActType = 1;
		MapContentArr[101].NodeContentArr[2].Powerful = 2370;
		MapContentArr[101].NodeContentArr[2].SkillPower = 641;
		//001_01_02_bertwo
		MapContentArr[102].NodeContentArr[0].ActType = 1;
		// Both slots 0 and 1 get 5655 and 622. Slot 2 gets the larger 6282 with SkillPower 1150.
		MapContentArr[102].NodeContentArr[0].Powerful = 5655;
		MapContentArr[102].NodeContentArr[0].SkillPower = 622;
		MapContentArr[102].NodeContentArr[1].ActType = 1;
		MapContentArr[102].NodeContentArr[1].Powerful = 5655;
		MapContentArr[102].NodeContentArr[1].SkillPower = 622;
		MapContentArr[102].NodeContentArr[2].ActType = 1;
		MapContentArr[102].NodeContentArr[2].Powerful = 6282;
		MapContentArr[102].NodeContentArr[2].SkillPower = 1150;
		//001_01_03_bervry
		MapContentArr[103].NodeContentArr[0].ActType = 1;
		// 3393 and 4524 follow the 4/3 step (3393 / 3 = 1131, and 1131 × 4 = 4524). Slot 2's 4728
		// is reused by map 104's slot 0.
		MapContentArr[103].NodeContentArr[0].Powerful = 3393;
		MapContentArr[103].NodeContentArr[0].SkillPower = 0;
		MapContentArr[103].NodeContentArr[1].ActType = 1;
		MapContentArr[103].NodeContentArr[1].Powerful = 4524;
		MapContentArr[103].NodeContentArr[1].SkillPower = 0;
		MapContentArr[103].NodeContentArr[2].ActType = 1;
		MapContentArr[103].NodeContentArr[2].Powerful = 4728;
		MapContentArr[103].NodeContentArr[2].SkillPower = 402;
		//001_01_04_bervza
		MapContentArr[104].NodeContentArr[0].ActType = 1;
		// Slot 0's 4728 matches map 103's slot 2. Slot 1's 5910 is 4728 times 1.25, and slot 2
		// falls to 2592.
		MapContentArr[104].NodeContentArr[0].Powerful = 4728;
		MapContentArr[104].NodeContentArr[0].SkillPower = 320;
		MapContentArr[104].NodeContentArr[1].ActType = 1;
		MapContentArr[104].NodeContentArr[1].Powerful = 5910;
		MapContentArr[104].NodeContentArr[1].SkillPower = 320;
		MapContentArr[104].NodeContentArr[2].ActType = 1;
		MapContentArr[104].NodeContentArr[2].Powerful = 2592;
		MapContentArr[104].NodeContentArr[2].SkillPower = 675;
		//001_01_05_berfeerbe
		MapContentArr[105].NodeContentArr[0].ActType = 1;
		// Map 105 puts 6165 on slots 0 and 1, and map 106 reuses the same number for its slot 1.
		MapContentArr[105].NodeContentArr[0].Powerful = 6165;
		MapContentArr[105].NodeContentArr[0].SkillPower = 658;
		MapContentArr[105].NodeContentArr[1].ActType = 1;
		MapContentArr[105].NodeContentArr[1].Powerful = 6165;
		MapContentArr[105].NodeContentArr[1].SkillPower = 658;
		MapContentArr[105].NodeContentArr[2].ActType = 1;
		MapContentArr[105].NodeContentArr[2].Powerful = 6810;
		MapContentArr[105].NodeContentArr[2].SkillPower = 1206;
		//001_01_06_berforo
		MapContentArr[106].NodeContentArr[0].ActType = 1;
		// 4932 times 1.25 is 6165. Slot 2 then rises to 6420, which map 107 copies into its slot
		// 0.
		MapContentArr[106].NodeContentArr[0].Powerful = 4932;
		MapContentArr[106].NodeContentArr[0].SkillPower = 0;
		MapContentArr[106].NodeContentArr[1].ActType = 1;
		MapContentArr[106].NodeContentArr[1].Powerful = 6165;
		MapContentArr[106].NodeContentArr[1].SkillPower = 0;
		MapContentArr[106].NodeContentArr[2].ActType = 1;
		MapContentArr[106].NodeContentArr[2].Powerful = 6420;
		MapContentArr[106].NodeContentArr[2].SkillPower = 431;
		//001_01_07_berforzo
		MapContentArr[107].NodeContentArr[0].ActType = 1;
		// Slot 0 reuses 6420 from map 106's slot 2. Slot 1's 7704 is 6420 times 1.2, a smaller
		// step than the 1.25 in maps 101 and 104.
		MapContentArr[107].NodeContentArr[0].Powerful = 6420;
		MapContentArr[107].NodeContentArr[0].SkillPower = 338;
		MapContentArr[107].NodeContentArr[1].ActType = 1;
		MapContentArr[107].NodeContentArr[1].Powerful = 7704;
		MapContentArr[107].NodeContentArr[1].SkillPower = 338;
		MapContentArr[107].NodeContentArr[2].ActType = 1;
		MapContentArr[107].NodeContentArr[2].Powerful = 4098;
		MapContentArr[107].NodeContentArr[2].SkillPower = 710;
		//001_01_08_berboo
		MapContentArr[108].NodeContentArr[0].ActType = 1;
		// Map 108 gives slots 0 and 1 the pair 7602 and 694. Slot 2 reaches 8469 and SkillPower
		// 1281.
		MapContentArr[108].NodeContentArr[0].Powerful = 7602;
		MapContentArr[108].NodeContentArr[0].SkillPower = 694;
		MapContentArr[108].NodeContentArr[1].ActType = 1;
		MapContentArr[108].NodeContentArr[1].Powerful = 7602;
		MapContentArr[108].NodeContentArr[1].SkillPower = 694;
		MapContentArr[108].NodeContentArr[2].ActType = 1;
		MapContentArr[108].NodeContentArr[2].Powerful = 8469;
		MapContentArr[108].NodeContentArr[2].SkillPower = 1281;
		//001_01_09_berbooba
		MapContentArr[109].NodeContentArr[0].ActType = 1;
		// 5340 times 1.25 gives 6675 in slot 1. Slot 2's 6930 is carried into map 110's slot 0.
		MapContentArr[109].NodeContentArr[0].Powerful = 5340;
		MapContentArr[109].NodeContentArr[0].SkillPower = 0;
		MapContentArr[109].NodeContentArr[1].ActType = 1;
		MapContentArr[109].NodeContentArr[1].Powerful = 6675;
		MapContentArr[109].NodeContentArr[1].SkillPower = 0;
		MapContentArr[109].NodeContentArr[2].ActType = 1;
		MapContentArr[109].NodeContentArr[2].Powerful = 6930;
		MapContentArr[109].NodeContentArr[2].SkillPower = 450;
		//001_01_10_bertootoo
		MapContentArr[110].NodeContentArr[0].ActType = 1;
		// Slot 0 repeats 6930. Slot 1's 8316 is 6930 times 1.2, matching the 1.2 step in map 107.
		MapContentArr[110].NodeContentArr[0].Powerful = 6930;
		MapContentArr[110].NodeContentArr[0].SkillPower = 355;
		MapContentArr[110].NodeContentArr[1].ActType = 1;
		MapContentArr[110].NodeContentArr[1].Powerful = 8316;
		MapContentArr[110].NodeContentArr[1].SkillPower = 355;
		MapContentArr[110].NodeContentArr[2].ActType = 1;
		MapContentArr[110].NodeContentArr[2].Powerful = 4422;
		MapContentArr[110].NodeContentArr[2].SkillPower = 745;
		//001_01_11_bertaatooa
		MapContentArr[111].NodeContentArr[0].ActType = 1;
		// Map 111 closes the 100 to 111 stretch with 8622 on slots 0 and 1 and 9405 on slot 2.
		MapContentArr[111].NodeContentArr[0].Powerful = 8622;
		MapContentArr[111].NodeContentArr[0].SkillPower = 728;
		MapContentArr[111].NodeContentArr[1].ActType = 1;
		MapContentArr[111].NodeContentArr[1].Powerful = 8622;
		MapContentArr[111].NodeContentArr[1].SkillPower = 728;
		MapContentArr[111].NodeContentArr[2].ActType = 1;
		MapContentArr[111].NodeContentArr[2].Powerful = 9405;
		MapContentArr[111].NodeContentArr[2].SkillPower = 1336;
		//001_02_00_bergaa
		MapContentArr[112].NodeContentArr[0].ActType = 1;
		// This is the first float literal passed through an int cast. The cast truncates toward
		// zero and does not round, so 6322.8f becomes 6322 and slot 1's 7903.5f becomes 7903, not
		// 7904. The input is a constant, so the stored integer is the same on every run. Editing
		// the literal changes the result only when the whole-number part changes.
		MapContentArr[112].NodeContentArr[0].Powerful = (int)6322.8f;
		MapContentArr[112].NodeContentArr[0].SkillPower = 0;
		MapContentArr[112].NodeContentArr[1].ActType = 1;
		// 7903.5 is 6322.8 times 1.25; after truncation the stored pair is 6322 and 7903.
		MapContentArr[112].NodeContentArr[1].Powerful = (int)7903.5f;
		MapContentArr[112].NodeContentArr[1].SkillPower = 0;
		MapContentArr[112].NodeContentArr[2].ActType = 1;
		// 8240.1f truncates to 8240.
		MapContentArr[112].NodeContentArr[2].Powerful = (int)8240.1f;
		MapContentArr[112].NodeContentArr[2].SkillPower = 497;
		//001_02_01_bergbb
		MapContentArr[113].NodeContentArr[0].ActType = 1;
		// Integer literals and casts can be mixed within one map. 8184 is written directly, while
		// slot 1's 9820.8f (8184 × 1.2) truncates to 9820.
		MapContentArr[113].NodeContentArr[0].Powerful = 8184;
		MapContentArr[113].NodeContentArr[0].SkillPower = 388;
		MapContentArr[113].NodeContentArr[1].ActType = 1;
		MapContentArr[113].NodeContentArr[1].Powerful = (int)9820.8f;
		MapContentArr[113].NodeContentArr[1].SkillPower = 388;
		MapContentArr[113].NodeContentArr[2].ActType = 1;
		// 5220.6f becomes 5220. Map 1004 uses the same literal for its slot 2.
		MapContentArr[113].NodeContentArr[2].Powerful = (int)5220.6f;
		MapContentArr[113].NodeContentArr[2].SkillPower = 811;
		//001_02_02_bergcc
		MapContentArr[114].NodeContentArr[0].ActType = 1;
		// 10157.4f truncates to 10157 on both slots 0 and 1, and slot 2's 11150.7f gives 11150.
		// This is the last ActType 1 map before index 200.
		MapContentArr[114].NodeContentArr[0].Powerful = (int)10157.4f;
		MapContentArr[114].NodeContentArr[0].SkillPower = 794;
		MapContentArr[114].NodeContentArr[1].ActType = 1;
		MapContentArr[114].NodeContentArr[1].Powerful = (int)10157.4f;
		MapContentArr[114].NodeContentArr[1].SkillPower = 794;
		MapContentArr[114].NodeContentArr[2].ActType = 1;
		MapContentArr[114].NodeContentArr[2].Powerful = (int)11150.7f;
		MapContentArr[114].NodeContentArr[2].SkillPower = 1466;
		//002_00_00_tborone
		MapContentArr[200].NodeContentArr[0].ActType = 1;
		// Index 200 starts another ActType 1 run. 22514.1f stores 22514. Slot 1's 28142.625f
		// (22514.1 × 1.25) stores 28142, and slot 2's 28685.775f stores 28685.
		MapContentArr[200].NodeContentArr[0].Powerful = (int)22514.1f;
		MapContentArr[200].NodeContentArr[0].SkillPower = 0;
		MapContentArr[200].NodeContentArr[1].ActType = 1;
		MapContentArr[200].NodeContentArr[1].Powerful = (int)28142.625f;
		MapContentArr[200].NodeContentArr[1].SkillPower = 0;
		MapContentArr[200].NodeContentArr[2].ActType = 1;
		MapContentArr[200].NodeContentArr[2].Powerful = (int)28685.775f;
		MapContentArr[200].NodeContentArr[2].SkillPower = 1049;
		//002_00_01_tbgtwo
		MapContentArr[201].NodeContentArr[0].ActType = 1;
		// 25517.4f gives 25517 and 31236.45f gives 31236. Slot 2's 20842.05f truncates to 20842
		// and carries the map's highest SkillPower, 1410.
		MapContentArr[201].NodeContentArr[0].Powerful = (int)25517.4f;
		MapContentArr[201].NodeContentArr[0].SkillPower = 881;
		MapContentArr[201].NodeContentArr[1].ActType = 1;
		MapContentArr[201].NodeContentArr[1].Powerful = (int)31236.45f;
		MapContentArr[201].NodeContentArr[1].SkillPower = 881;
		MapContentArr[201].NodeContentArr[2].ActType = 1;
		MapContentArr[201].NodeContentArr[2].Powerful = (int)20842.05f;
		MapContentArr[201].NodeContentArr[2].SkillPower = 1410;
		//002_00_02_tbgn
		MapContentArr[202].NodeContentArr[0].ActType = 1;
		// 34857.45f truncates to 34857 for both slots 0 and 1. Slot 2's 37003.426f gives 37003
		// with SkillPower 3080.
		MapContentArr[202].NodeContentArr[0].Powerful = (int)34857.45f;
		MapContentArr[202].NodeContentArr[0].SkillPower = 1784;
		MapContentArr[202].NodeContentArr[1].ActType = 1;
		MapContentArr[202].NodeContentArr[1].Powerful = (int)34857.45f;
		MapContentArr[202].NodeContentArr[1].SkillPower = 1784;
		MapContentArr[202].NodeContentArr[2].ActType = 1;
		MapContentArr[202].NodeContentArr[2].Powerful = (int)37003.426f;
		MapContentArr[202].NodeContentArr[2].SkillPower = 3080;
		//002_00_03_tbgtr
		MapContentArr[203].NodeContentArr[0].ActType = 1;
		// 25034.4f gives 25034 and 30742.2f gives 30742. Slot 2's 31384.8f stores 31384, not
		// 31385, because the fraction is dropped.
		MapContentArr[203].NodeContentArr[0].Powerful = (int)25034.4f;
		MapContentArr[203].NodeContentArr[0].SkillPower = 0;
		MapContentArr[203].NodeContentArr[1].ActType = 1;
		MapContentArr[203].NodeContentArr[1].Powerful = (int)30742.2f;
		MapContentArr[203].NodeContentArr[1].SkillPower = 0;
		MapContentArr[203].NodeContentArr[2].ActType = 1;
		MapContentArr[203].NodeContentArr[2].Powerful = (int)31384.8f;
		MapContentArr[203].NodeContentArr[2].SkillPower = 1145;
		//002_00_04_tbgfo
		MapContentArr[204].NodeContentArr[0].ActType = 1;
		// 31201.2f stores 31201. Slot 1's 37000.8f stores 37000, and slot 2's 26557.2f stores
		// 26557.
		MapContentArr[204].NodeContentArr[0].Powerful = (int)31201.2f;
		MapContentArr[204].NodeContentArr[0].SkillPower = 957;
		MapContentArr[204].NodeContentArr[1].ActType = 1;
		MapContentArr[204].NodeContentArr[1].Powerful = (int)37000.8f;
		MapContentArr[204].NodeContentArr[1].SkillPower = 957;
		MapContentArr[204].NodeContentArr[2].ActType = 1;
		MapContentArr[204].NodeContentArr[2].Powerful = (int)26557.2f;
		MapContentArr[204].NodeContentArr[2].SkillPower = 1954;
		//002_00_05_tbgfv
		MapContentArr[205].NodeContentArr[0].ActType = 1;
		// 37551.6f becomes 37551 on slots 0 and 1. Slot 2's 40008.6f becomes 40008 with SkillPower
		// 3348.
		MapContentArr[205].NodeContentArr[0].Powerful = (int)37551.6f;
		MapContentArr[205].NodeContentArr[0].SkillPower = 1938;
		MapContentArr[205].NodeContentArr[1].ActType = 1;
		MapContentArr[205].NodeContentArr[1].Powerful = (int)37551.6f;
		MapContentArr[205].NodeContentArr[1].SkillPower = 1938;
		MapContentArr[205].NodeContentArr[2].ActType = 1;
		MapContentArr[205].NodeContentArr[2].Powerful = (int)40008.6f;
		MapContentArr[205].NodeContentArr[2].SkillPower = 3348;
		//002_00_06_tbgsx
		MapContentArr[206].NodeContentArr[0].ActType = 1;
		// 27615.9f stores 27615. Slot 1's three-decimal literal 33402.977f is held as a float
		// within about 0.004 of that value at this size, so the cast still yields 33402.
		MapContentArr[206].NodeContentArr[0].Powerful = (int)27615.9f;
		MapContentArr[206].NodeContentArr[0].SkillPower = 0;
		MapContentArr[206].NodeContentArr[1].ActType = 1;
		MapContentArr[206].NodeContentArr[1].Powerful = (int)33402.977f;
		MapContentArr[206].NodeContentArr[1].SkillPower = 0;
		MapContentArr[206].NodeContentArr[2].ActType = 1;
		MapContentArr[206].NodeContentArr[2].Powerful = (int)34054.5f;
		MapContentArr[206].NodeContentArr[2].SkillPower = 1230;
		//002_00_07_tbgsv
		MapContentArr[207].NodeContentArr[0].ActType = 1;
		// 33868.35f stores 33868 and 39748.5f stores 39748. Slot 2 is written as the plain integer
		// 33069.
		MapContentArr[207].NodeContentArr[0].Powerful = (int)33868.35f;
		MapContentArr[207].NodeContentArr[0].SkillPower = 1035;
		MapContentArr[207].NodeContentArr[1].ActType = 1;
		MapContentArr[207].NodeContentArr[1].Powerful = (int)39748.5f;
		MapContentArr[207].NodeContentArr[1].SkillPower = 1035;
		MapContentArr[207].NodeContentArr[2].ActType = 1;
		MapContentArr[207].NodeContentArr[2].Powerful = 33069;
		MapContentArr[207].NodeContentArr[2].SkillPower = 2673;
		//002_00_08_tbgsw
		MapContentArr[208].NodeContentArr[0].ActType = 1;
		// 40306.95f truncates to 40306 on slots 0 and 1, and 46756.5f gives 46756. This block ends
		// the ActType 1 band; no index between 209 and 1000 is written.
		MapContentArr[208].NodeContentArr[0].Powerful = (int)40306.95f;
		MapContentArr[208].NodeContentArr[0].SkillPower = 2092;
		MapContentArr[208].NodeContentArr[1].ActType = 1;
		MapContentArr[208].NodeContentArr[1].Powerful = (int)40306.95f;
		MapContentArr[208].NodeContentArr[1].SkillPower = 2092;
		MapContentArr[208].NodeContentArr[2].ActType = 1;
		MapContentArr[208].NodeContentArr[2].Powerful = (int)46756.5f;
		MapContentArr[208].NodeContentArr[2].SkillPower = 4165;
		//002_01_00_tbgznn
		MapContentArr[1001].NodeContentArr[0].ActType = 2;
		// ActType becomes 2 from index 1001 and stays 2 through index 2206. 2979.9f stores 2979.
		// Slot 1's 4469.85f (2979.9 × 1.5) stores 4469, and slot 2's 4753.65f stores 4753.
		MapContentArr[1001].NodeContentArr[0].Powerful = (int)2979.9f;
		MapContentArr[1001].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1001].NodeContentArr[1].ActType = 2;
		MapContentArr[1001].NodeContentArr[1].Powerful = (int)4469.85f;
		MapContentArr[1001].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1001].NodeContentArr[2].ActType = 2;
		MapContentArr[1001].NodeContentArr[2].Powerful = (int)4753.65f;
		MapContentArr[1001].NodeContentArr[2].SkillPower = 465;
		//002_01_01_tbgzn
		MapContentArr[1002].NodeContentArr[0].ActType = 2;
		// 4634.325f gives 4634, 6472.575f gives 6472 and 2131.725f gives 2131. SkillPower differs
		// across all three slots: 391, 332 and 494.
		MapContentArr[1002].NodeContentArr[0].Powerful = (int)4634.325f;
		MapContentArr[1002].NodeContentArr[0].SkillPower = 391;
		MapContentArr[1002].NodeContentArr[1].ActType = 2;
		MapContentArr[1002].NodeContentArr[1].Powerful = (int)6472.575f;
		MapContentArr[1002].NodeContentArr[1].SkillPower = 332;
		MapContentArr[1002].NodeContentArr[2].ActType = 2;
		MapContentArr[1002].NodeContentArr[2].Powerful = (int)2131.725f;
		MapContentArr[1002].NodeContentArr[2].SkillPower = 494;
		//002_00_02_tbgvk
		MapContentArr[1003].NodeContentArr[0].ActType = 2;
		// 6701.55f becomes 6701 on slots 0 and 1. Slot 2's 7307.85f becomes 7307.
		MapContentArr[1003].NodeContentArr[0].Powerful = (int)6701.55f;
		MapContentArr[1003].NodeContentArr[0].SkillPower = 768;
		MapContentArr[1003].NodeContentArr[1].ActType = 2;
		MapContentArr[1003].NodeContentArr[1].Powerful = (int)6701.55f;
		MapContentArr[1003].NodeContentArr[1].SkillPower = 768;
		MapContentArr[1003].NodeContentArr[2].ActType = 2;
		MapContentArr[1003].NodeContentArr[2].Powerful = (int)7307.85f;
		MapContentArr[1003].NodeContentArr[2].SkillPower = 1047;
		//002_00_03_tbgvv
		MapContentArr[1004].NodeContentArr[0].ActType = 2;
		// 3273.6f stores 3273. Slot 1's 4910.4f is 3273.6 × 1.5 and stores 4910. Slot 2's 5220.6f
		// stores 5220, the same value as map 113's slot 2.
		MapContentArr[1004].NodeContentArr[0].Powerful = (int)3273.6f;
		MapContentArr[1004].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1004].NodeContentArr[1].ActType = 2;
		MapContentArr[1004].NodeContentArr[1].Powerful = (int)4910.4f;
		MapContentArr[1004].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1004].NodeContentArr[2].ActType = 2;
		MapContentArr[1004].NodeContentArr[2].Powerful = (int)5220.6f;
		MapContentArr[1004].NodeContentArr[2].SkillPower = 493;
		//002_00_04_tbgwn
		MapContentArr[1005].NodeContentArr[0].ActType = 2;
		// 5078.7f gives 5078, 7091.7f gives 7091 and 2333.1f gives 2333. Only slots 0 and 1 share
		// a SkillPower, 397.
		MapContentArr[1005].NodeContentArr[0].Powerful = (int)5078.7f;
		MapContentArr[1005].NodeContentArr[0].SkillPower = 397;
		MapContentArr[1005].NodeContentArr[1].ActType = 2;
		MapContentArr[1005].NodeContentArr[1].Powerful = (int)7091.7f;
		MapContentArr[1005].NodeContentArr[1].SkillPower = 397;
		MapContentArr[1005].NodeContentArr[2].ActType = 2;
		MapContentArr[1005].NodeContentArr[2].Powerful = (int)2333.1f;
		MapContentArr[1005].NodeContentArr[2].SkillPower = 521;
		//002_00_05_tbgxx
		MapContentArr[1006].NodeContentArr[0].ActType = 2;
		// All three Powerful values here are plain integers (7326, 7326, 7986), so no truncation
		// applies.
		MapContentArr[1006].NodeContentArr[0].Powerful = 7326;
		MapContentArr[1006].NodeContentArr[0].SkillPower = 812;
		MapContentArr[1006].NodeContentArr[1].ActType = 2;
		MapContentArr[1006].NodeContentArr[1].Powerful = 7326;
		MapContentArr[1006].NodeContentArr[1].SkillPower = 812;
		MapContentArr[1006].NodeContentArr[2].ActType = 2;
		MapContentArr[1006].NodeContentArr[2].Powerful = 7986;
		MapContentArr[1006].NodeContentArr[2].SkillPower = 1048;
		//002_00_06_tbgxz
		MapContentArr[1007].NodeContentArr[0].ActType = 2;
		// 3577.5f stores 3577. 5366.25f is written to both slots 1 and 2 and stores 5366 each
		// time. Only the SkillPower (0 against 430) separates those two slots.
		MapContentArr[1007].NodeContentArr[0].Powerful = (int)3577.5f;
		MapContentArr[1007].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1007].NodeContentArr[1].ActType = 2;
		MapContentArr[1007].NodeContentArr[1].Powerful = (int)5366.25f;
		MapContentArr[1007].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1007].NodeContentArr[2].ActType = 2;
		MapContentArr[1007].NodeContentArr[2].Powerful = (int)5366.25f;
		MapContentArr[1007].NodeContentArr[2].SkillPower = 430;
		//002_00_07_tbgxk
		MapContentArr[1008].NodeContentArr[0].ActType = 2;
		// 5538.375f gives 5538, 7732.125f gives 7732 and 2541.375f gives 2541. These are exact
		// binary fractions, so nothing but the fraction is lost.
		MapContentArr[1008].NodeContentArr[0].Powerful = (int)5538.375f;
		MapContentArr[1008].NodeContentArr[0].SkillPower = 419;
		MapContentArr[1008].NodeContentArr[1].ActType = 2;
		MapContentArr[1008].NodeContentArr[1].Powerful = (int)7732.125f;
		MapContentArr[1008].NodeContentArr[1].SkillPower = 419;
		MapContentArr[1008].NodeContentArr[2].ActType = 2;
		MapContentArr[1008].NodeContentArr[2].Powerful = (int)2541.375f;
		MapContentArr[1008].NodeContentArr[2].SkillPower = 548;
		//002_00_08_tbgxkk
		MapContentArr[1009].NodeContentArr[0].ActType = 2;
		// 7971.75f becomes 7971 on slots 0 and 1. Slot 2's 8687.25f becomes 8687.
		MapContentArr[1009].NodeContentArr[0].Powerful = (int)7971.75f;
		MapContentArr[1009].NodeContentArr[0].SkillPower = 902;
		MapContentArr[1009].NodeContentArr[1].ActType = 2;
		MapContentArr[1009].NodeContentArr[1].Powerful = (int)7971.75f;
		MapContentArr[1009].NodeContentArr[1].SkillPower = 902;
		MapContentArr[1009].NodeContentArr[2].ActType = 2;
		MapContentArr[1009].NodeContentArr[2].Powerful = (int)8687.25f;
		MapContentArr[1009].NodeContentArr[2].SkillPower = 1104;
		//002_00_09_tbgxxk
		MapContentArr[1010].NodeContentArr[0].ActType = 2;
		// 5837.4f stores 5837. 8148.9f appears on slots 1 and 2 and stores 8148 for both.
		MapContentArr[1010].NodeContentArr[0].Powerful = (int)5837.4f;
		MapContentArr[1010].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1010].NodeContentArr[1].ActType = 2;
		MapContentArr[1010].NodeContentArr[1].Powerful = (int)8148.9f;
		MapContentArr[1010].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1010].NodeContentArr[2].ActType = 2;
		MapContentArr[1010].NodeContentArr[2].Powerful = (int)8148.9f;
		MapContentArr[1010].NodeContentArr[2].SkillPower = 558;
		//002_00_0a_tbgxxp
		MapContentArr[1011].NodeContentArr[0].ActType = 2;
		// 8393.85f gives 8393 and 10774.35f gives 10774. Slot 2 is the integer 4761, paired with
		// the map's largest SkillPower, 1018.
		MapContentArr[1011].NodeContentArr[0].Powerful = (int)8393.85f;
		MapContentArr[1011].NodeContentArr[0].SkillPower = 442;
		MapContentArr[1011].NodeContentArr[1].ActType = 2;
		MapContentArr[1011].NodeContentArr[1].Powerful = (int)10774.35f;
		MapContentArr[1011].NodeContentArr[1].SkillPower = 442;
		MapContentArr[1011].NodeContentArr[2].ActType = 2;
		MapContentArr[1011].NodeContentArr[2].Powerful = 4761;
		MapContentArr[1011].NodeContentArr[2].SkillPower = 1018;
		//002_00_0b_tbgxxz
		MapContentArr[1012].NodeContentArr[0].ActType = 2;
		// 11088.3f stores 11088 on slots 0 and 1. 12247.5f stores 12247. Index 1012 is the last of
		// this run; 1013 to 1100 are not written.
		MapContentArr[1012].NodeContentArr[0].Powerful = (int)11088.3f;
		MapContentArr[1012].NodeContentArr[0].SkillPower = 902;
		MapContentArr[1012].NodeContentArr[1].ActType = 2;
		MapContentArr[1012].NodeContentArr[1].Powerful = (int)11088.3f;
		MapContentArr[1012].NodeContentArr[1].SkillPower = 902;
		MapContentArr[1012].NodeContentArr[2].ActType = 2;
		MapContentArr[1012].NodeContentArr[2].Powerful = (int)12247.5f;
		MapContentArr[1012].NodeContentArr[2].SkillPower = 1218;
		//002_01_00_tbgyy
		MapContentArr[1101].NodeContentArr[0].ActType = 2;
		// Index 1101 starts a new ActType 2 run. 6323.85f gives 6323, 8826.6f gives 8826 and
		// 9221.4f gives 9221.
		MapContentArr[1101].NodeContentArr[0].Powerful = (int)6323.85f;
		MapContentArr[1101].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1101].NodeContentArr[1].ActType = 2;
		MapContentArr[1101].NodeContentArr[1].Powerful = (int)8826.6f;
		MapContentArr[1101].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1101].NodeContentArr[2].ActType = 2;
		MapContentArr[1101].NodeContentArr[2].Powerful = (int)9221.4f;
		MapContentArr[1101].NodeContentArr[2].SkillPower = 579;
		//002_01_01_tbgyyz
		MapContentArr[1102].NodeContentArr[0].ActType = 2;
		// 9076.875f gives 9076 and 11650.125f gives 11650. Slot 2's 5146.5f stores 5146.
		MapContentArr[1102].NodeContentArr[0].Powerful = (int)9076.875f;
		MapContentArr[1102].NodeContentArr[0].SkillPower = 465;
		MapContentArr[1102].NodeContentArr[1].ActType = 2;
		MapContentArr[1102].NodeContentArr[1].Powerful = (int)11650.125f;
		MapContentArr[1102].NodeContentArr[1].SkillPower = 465;
		MapContentArr[1102].NodeContentArr[2].ActType = 2;
		MapContentArr[1102].NodeContentArr[2].Powerful = (int)5146.5f;
		MapContentArr[1102].NodeContentArr[2].SkillPower = 1069;
		//002_01_02_tbgyyx
		MapContentArr[1103].NodeContentArr[0].ActType = 2;
		// 11970.9f becomes 11970 on slots 0 and 1. 13218.75f becomes 13218.
		MapContentArr[1103].NodeContentArr[0].Powerful = (int)11970.9f;
		MapContentArr[1103].NodeContentArr[0].SkillPower = 948;
		MapContentArr[1103].NodeContentArr[1].ActType = 2;
		MapContentArr[1103].NodeContentArr[1].Powerful = (int)11970.9f;
		MapContentArr[1103].NodeContentArr[1].SkillPower = 948;
		MapContentArr[1103].NodeContentArr[2].ActType = 2;
		MapContentArr[1103].NodeContentArr[2].Powerful = (int)13218.75f;
		MapContentArr[1103].NodeContentArr[2].SkillPower = 1218;
		//002_01_03_tbgxk
		MapContentArr[1104].NodeContentArr[0].ActType = 2;
		// 7192.8f stores 7192, 10036.8f stores 10036 and 10483.2f stores 10483.
		MapContentArr[1104].NodeContentArr[0].Powerful = (int)7192.8f;
		MapContentArr[1104].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1104].NodeContentArr[1].ActType = 2;
		MapContentArr[1104].NodeContentArr[1].Powerful = (int)10036.8f;
		MapContentArr[1104].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1104].NodeContentArr[2].ActType = 2;
		MapContentArr[1104].NodeContentArr[2].Powerful = (int)10483.2f;
		MapContentArr[1104].NodeContentArr[2].SkillPower = 633;
		//002_01_04_tbgxkk
		MapContentArr[1105].NodeContentArr[0].ActType = 2;
		// 10292.4f gives 10292 and 13208.4f gives 13208. Slot 2 is the plain integer 5832.
		MapContentArr[1105].NodeContentArr[0].Powerful = (int)10292.4f;
		MapContentArr[1105].NodeContentArr[0].SkillPower = 507;
		MapContentArr[1105].NodeContentArr[1].ActType = 2;
		MapContentArr[1105].NodeContentArr[1].Powerful = (int)13208.4f;
		MapContentArr[1105].NodeContentArr[1].SkillPower = 507;
		MapContentArr[1105].NodeContentArr[2].ActType = 2;
		MapContentArr[1105].NodeContentArr[2].Powerful = 5832;
		MapContentArr[1105].NodeContentArr[2].SkillPower = 1162;
		//002_01_05_tbgxxk
		MapContentArr[1106].NodeContentArr[0].ActType = 2;
		// All three values are integers: 13536 twice, then 14940.
		MapContentArr[1106].NodeContentArr[0].Powerful = 13536;
		MapContentArr[1106].NodeContentArr[0].SkillPower = 1034;
		MapContentArr[1106].NodeContentArr[1].ActType = 2;
		MapContentArr[1106].NodeContentArr[1].Powerful = 13536;
		MapContentArr[1106].NodeContentArr[1].SkillPower = 1034;
		MapContentArr[1106].NodeContentArr[2].ActType = 2;
		MapContentArr[1106].NodeContentArr[2].Powerful = 14940;
		MapContentArr[1106].NodeContentArr[2].SkillPower = 1324;
		//002_01_06_tbgxxn
		MapContentArr[1107].NodeContentArr[0].ActType = 2;
		// 10767.75f stores 10767. Slot 1 is the integer 13818, and slot 2's 14295.75f stores
		// 14295.
		MapContentArr[1107].NodeContentArr[0].Powerful = (int)10767.75f;
		MapContentArr[1107].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1107].NodeContentArr[1].ActType = 2;
		MapContentArr[1107].NodeContentArr[1].Powerful = 13818;
		MapContentArr[1107].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1107].NodeContentArr[2].ActType = 2;
		MapContentArr[1107].NodeContentArr[2].Powerful = (int)14295.75f;
		MapContentArr[1107].NodeContentArr[2].SkillPower = 663;
		//002_01_07_tbgxxnn
		MapContentArr[1108].NodeContentArr[0].ActType = 2;
		// 14152.425f gives 14152 and 17276.176f gives 17276. Slot 2's 8882.475f gives 8882.
		MapContentArr[1108].NodeContentArr[0].Powerful = (int)14152.425f;
		MapContentArr[1108].NodeContentArr[0].SkillPower = 531;
		MapContentArr[1108].NodeContentArr[1].ActType = 2;
		MapContentArr[1108].NodeContentArr[1].Powerful = (int)17276.176f;
		MapContentArr[1108].NodeContentArr[1].SkillPower = 531;
		MapContentArr[1108].NodeContentArr[2].ActType = 2;
		MapContentArr[1108].NodeContentArr[2].Powerful = (int)8882.475f;
		MapContentArr[1108].NodeContentArr[2].SkillPower = 1216;
		//002_01_08_tbgxxnnk
		MapContentArr[1109].NodeContentArr[0].ActType = 2;
		// 17684.1f becomes 17684 on slots 0 and 1. 19183.5f becomes 19183.
		MapContentArr[1109].NodeContentArr[0].Powerful = (int)17684.1f;
		MapContentArr[1109].NodeContentArr[0].SkillPower = 1082;
		MapContentArr[1109].NodeContentArr[1].ActType = 2;
		MapContentArr[1109].NodeContentArr[1].Powerful = (int)17684.1f;
		MapContentArr[1109].NodeContentArr[1].SkillPower = 1082;
		MapContentArr[1109].NodeContentArr[2].ActType = 2;
		MapContentArr[1109].NodeContentArr[2].Powerful = (int)19183.5f;
		MapContentArr[1109].NodeContentArr[2].SkillPower = 1384;
		//002_01_09_tbgxxnnx
		MapContentArr[1110].NodeContentArr[0].ActType = 2;
		// Slot 0 is the integer 11520. 14782.5f stores 14782 and 15292.5f stores 15292; each .5 is
		// dropped, not rounded up.
		MapContentArr[1110].NodeContentArr[0].Powerful = 11520;
		MapContentArr[1110].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1110].NodeContentArr[1].ActType = 2;
		MapContentArr[1110].NodeContentArr[1].Powerful = (int)14782.5f;
		MapContentArr[1110].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1110].NodeContentArr[2].ActType = 2;
		MapContentArr[1110].NodeContentArr[2].Powerful = (int)15292.5f;
		MapContentArr[1110].NodeContentArr[2].SkillPower = 694;
		//002_01_0a_tbgxxtpk
		MapContentArr[1111].NodeContentArr[0].ActType = 2;
		// 15123.75f gives 15123, 18461.25f gives 18461 and 10012.5f gives 10012.
		MapContentArr[1111].NodeContentArr[0].Powerful = (int)15123.75f;
		MapContentArr[1111].NodeContentArr[0].SkillPower = 555;
		MapContentArr[1111].NodeContentArr[1].ActType = 2;
		MapContentArr[1111].NodeContentArr[1].Powerful = (int)18461.25f;
		MapContentArr[1111].NodeContentArr[1].SkillPower = 555;
		MapContentArr[1111].NodeContentArr[2].ActType = 2;
		MapContentArr[1111].NodeContentArr[2].Powerful = (int)10012.5f;
		MapContentArr[1111].NodeContentArr[2].SkillPower = 1357;
		//002_01_0b_tbgxxtxk
		MapContentArr[1112].NodeContentArr[0].ActType = 2;
		// 18877.5f stores 18877 twice. 21007.5f stores 21007.
		MapContentArr[1112].NodeContentArr[0].Powerful = (int)18877.5f;
		MapContentArr[1112].NodeContentArr[0].SkillPower = 1130;
		MapContentArr[1112].NodeContentArr[1].ActType = 2;
		MapContentArr[1112].NodeContentArr[1].Powerful = (int)18877.5f;
		MapContentArr[1112].NodeContentArr[1].SkillPower = 1130;
		MapContentArr[1112].NodeContentArr[2].ActType = 2;
		MapContentArr[1112].NodeContentArr[2].Powerful = (int)21007.5f;
		MapContentArr[1112].NodeContentArr[2].SkillPower = 1534;
		//002_01_0c_tbgxxvgz
		MapContentArr[1113].NodeContentArr[0].ActType = 2;
		// 12293.55f gives 12293, 15774.3f gives 15774 and 16317.45f gives 16317.
		MapContentArr[1113].NodeContentArr[0].Powerful = (int)12293.55f;
		MapContentArr[1113].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1113].NodeContentArr[1].ActType = 2;
		MapContentArr[1113].NodeContentArr[1].Powerful = (int)15774.3f;
		MapContentArr[1113].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1113].NodeContentArr[2].ActType = 2;
		MapContentArr[1113].NodeContentArr[2].Powerful = (int)16317.45f;
		MapContentArr[1113].NodeContentArr[2].SkillPower = 725;
		//002_01_0d_tbgxxvgx
		MapContentArr[1114].NodeContentArr[0].ActType = 2;
		// 16122.375f stores 16122, 19679.625f stores 19679 and 10671.75f stores 10671.
		MapContentArr[1114].NodeContentArr[0].Powerful = (int)16122.375f;
		MapContentArr[1114].NodeContentArr[0].SkillPower = 580;
		MapContentArr[1114].NodeContentArr[1].ActType = 2;
		MapContentArr[1114].NodeContentArr[1].Powerful = (int)19679.625f;
		MapContentArr[1114].NodeContentArr[1].SkillPower = 580;
		MapContentArr[1114].NodeContentArr[2].ActType = 2;
		MapContentArr[1114].NodeContentArr[2].Powerful = (int)10671.75f;
		MapContentArr[1114].NodeContentArr[2].SkillPower = 1415;
		//002_01_0e_tbgxxxkk
		MapContentArr[1115].NodeContentArr[0].ActType = 2;
		// 20104.2f becomes 20104 on slots 0 and 1, and 22368.6f becomes 22368. This ends the 1101
		// to 1115 run.
		MapContentArr[1115].NodeContentArr[0].Powerful = (int)20104.2f;
		MapContentArr[1115].NodeContentArr[0].SkillPower = 1180;
		MapContentArr[1115].NodeContentArr[1].ActType = 2;
		MapContentArr[1115].NodeContentArr[1].Powerful = (int)20104.2f;
		MapContentArr[1115].NodeContentArr[1].SkillPower = 1180;
		MapContentArr[1115].NodeContentArr[2].ActType = 2;
		MapContentArr[1115].NodeContentArr[2].Powerful = (int)22368.6f;
		MapContentArr[1115].NodeContentArr[2].SkillPower = 1598;
		//002_02_00_tbhxii
		MapContentArr[1201].NodeContentArr[0].ActType = 2;
		// Index 1201 starts the next run. 23541.824f stores 23541, 30198.074f stores 30198 and
		// 31225.8f stores 31225.
		MapContentArr[1201].NodeContentArr[0].Powerful = (int)23541.824f;
		MapContentArr[1201].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1201].NodeContentArr[1].ActType = 2;
		MapContentArr[1201].NodeContentArr[1].Powerful = (int)30198.074f;
		MapContentArr[1201].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1201].NodeContentArr[2].ActType = 2;
		MapContentArr[1201].NodeContentArr[2].Powerful = (int)31225.8f;
		MapContentArr[1201].NodeContentArr[2].SkillPower = 1105;
		//002_02_01_tbhxv
		MapContentArr[1202].NodeContentArr[0].ActType = 2;
		// 30682.65f gives 30682 and 37445.4f gives 37445. Slot 2's 28094.7f gives 28094 and has
		// SkillPower 2290, well above the 881 of the first two slots.
		MapContentArr[1202].NodeContentArr[0].Powerful = (int)30682.65f;
		MapContentArr[1202].NodeContentArr[0].SkillPower = 881;
		MapContentArr[1202].NodeContentArr[1].ActType = 2;
		MapContentArr[1202].NodeContentArr[1].Powerful = (int)37445.4f;
		MapContentArr[1202].NodeContentArr[1].SkillPower = 881;
		MapContentArr[1202].NodeContentArr[2].ActType = 2;
		MapContentArr[1202].NodeContentArr[2].Powerful = (int)28094.7f;
		MapContentArr[1202].NodeContentArr[2].SkillPower = 2290;
		//002_02_02_tbhxx
		MapContentArr[1203].NodeContentArr[0].ActType = 2;
		// 38036.477f truncates to 38036 on slots 0 and 1. 43334.85f truncates to 43334.
		MapContentArr[1203].NodeContentArr[0].Powerful = (int)38036.477f;
		MapContentArr[1203].NodeContentArr[0].SkillPower = 1784;
		MapContentArr[1203].NodeContentArr[1].ActType = 2;
		MapContentArr[1203].NodeContentArr[1].Powerful = (int)38036.477f;
		MapContentArr[1203].NodeContentArr[1].SkillPower = 1784;
		MapContentArr[1203].NodeContentArr[2].ActType = 2;
		MapContentArr[1203].NodeContentArr[2].Powerful = (int)43334.85f;
		MapContentArr[1203].NodeContentArr[2].SkillPower = 2561;
		//002_02_03_tbhxvt
		MapContentArr[1204].NodeContentArr[0].ActType = 2;
		// 25023.6f stores 25023, 32097.6f stores 32097 and 33188.4f stores 33188.
		MapContentArr[1204].NodeContentArr[0].Powerful = (int)25023.6f;
		MapContentArr[1204].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1204].NodeContentArr[1].ActType = 2;
		MapContentArr[1204].NodeContentArr[1].Powerful = (int)32097.6f;
		MapContentArr[1204].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1204].NodeContentArr[2].ActType = 2;
		MapContentArr[1204].NodeContentArr[2].Powerful = (int)33188.4f;
		MapContentArr[1204].NodeContentArr[2].SkillPower = 1158;
		//002_02_04_tbhxvx
		MapContentArr[1205].NodeContentArr[0].ActType = 2;
		// This map uses plain integers throughout (32589, 39771, 29835), so its stored values read
		// exactly as written.
		MapContentArr[1205].NodeContentArr[0].Powerful = 32589;
		MapContentArr[1205].NodeContentArr[0].SkillPower = 922;
		MapContentArr[1205].NodeContentArr[1].ActType = 2;
		MapContentArr[1205].NodeContentArr[1].Powerful = 39771;
		MapContentArr[1205].NodeContentArr[1].SkillPower = 922;
		MapContentArr[1205].NodeContentArr[2].ActType = 2;
		MapContentArr[1205].NodeContentArr[2].Powerful = 29835;
		MapContentArr[1205].NodeContentArr[2].SkillPower = 2393;
		//002_02_05_tbhxxt
		MapContentArr[1206].NodeContentArr[0].ActType = 2;
		// 40370.4f becomes 40370 on slots 0 and 1. Slot 2's 45986.4f becomes 45986; map 4203 uses
		// the same literal.
		MapContentArr[1206].NodeContentArr[0].Powerful = (int)40370.4f;
		MapContentArr[1206].NodeContentArr[0].SkillPower = 1868;
		MapContentArr[1206].NodeContentArr[1].ActType = 2;
		MapContentArr[1206].NodeContentArr[1].Powerful = (int)40370.4f;
		MapContentArr[1206].NodeContentArr[1].SkillPower = 1868;
		MapContentArr[1206].NodeContentArr[2].ActType = 2;
		MapContentArr[1206].NodeContentArr[2].Powerful = (int)45986.4f;
		MapContentArr[1206].NodeContentArr[2].SkillPower = 2676;
		//002_02_06_tbhxutp
		MapContentArr[1207].NodeContentArr[0].ActType = 2;
		// 27703.5f gives 27703, 35532.75f gives 35532 and 36737.25f gives 36737.
		MapContentArr[1207].NodeContentArr[0].Powerful = (int)27703.5f;
		MapContentArr[1207].NodeContentArr[0].SkillPower = 0;
		MapContentArr[1207].NodeContentArr[1].ActType = 2;
		MapContentArr[1207].NodeContentArr[1].Powerful = (int)35532.75f;
		MapContentArr[1207].NodeContentArr[1].SkillPower = 0;
		MapContentArr[1207].NodeContentArr[2].ActType = 2;
		MapContentArr[1207].NodeContentArr[2].Powerful = (int)36737.25f;
		MapContentArr[1207].NodeContentArr[2].SkillPower = 1256;
		//002_02_07_tbhxutpx
		MapContentArr[1208].NodeContentArr[0].ActType = 2;
		// All three literals here carry three decimals. 36030.977f stores 36030, 43969.727f stores
		// 43969 and 32975.926f stores 32975.
		MapContentArr[1208].NodeContentArr[0].Powerful = (int)36030.977f;
		MapContentArr[1208].NodeContentArr[0].SkillPower = 999;
		MapContentArr[1208].NodeContentArr[1].ActType = 2;
		MapContentArr[1208].NodeContentArr[1].Powerful = (int)43969.727f;
		MapContentArr[1208].NodeContentArr[1].SkillPower = 999;
		MapContentArr[1208].NodeContentArr[2].ActType = 2;
		MapContentArr[1208].NodeContentArr[2].Powerful = (int)32975.926f;
		MapContentArr[1208].NodeContentArr[2].SkillPower = 2585;
		//002_02_08_tbhxutpk
		MapContentArr[1209].NodeContentArr[0].ActType = 2;
		// 44577.45f becomes 44577 twice, and 50654.7f becomes 50654. Index 1209 is the last of
		// this run.
		MapContentArr[1209].NodeContentArr[0].Powerful = (int)44577.45f;
		MapContentArr[1209].NodeContentArr[0].SkillPower = 2022;
		MapContentArr[1209].NodeContentArr[1].ActType = 2;
		MapContentArr[1209].NodeContentArr[1].Powerful = (int)44577.45f;
		MapContentArr[1209].NodeContentArr[1].SkillPower = 2022;
		MapContentArr[1209].NodeContentArr[2].ActType = 2;
		MapContentArr[1209].NodeContentArr[2].Powerful = (int)50654.7f;
		MapContentArr[1209].NodeContentArr[2].SkillPower = 2889;
		//002_03_00_tbljiip
		MapContentArr[2001].NodeContentArr[0].ActType = 2;
		// Index 2001 starts another ActType 2 run. 5122.5f stores 5122. 7683.75f (5122.5 × 1.5)
		// stores 7683, and slot 2 is the integer 8160.
		MapContentArr[2001].NodeContentArr[0].Powerful = (int)5122.5f;
		MapContentArr[2001].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2001].NodeContentArr[1].ActType = 2;
		MapContentArr[2001].NodeContentArr[1].Powerful = (int)7683.75f;
		MapContentArr[2001].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2001].NodeContentArr[2].ActType = 2;
		MapContentArr[2001].NodeContentArr[2].Powerful = 8160;
		MapContentArr[2001].NodeContentArr[2].SkillPower = 657;
		//002_03_01_tbljiii
		MapContentArr[2002].NodeContentArr[0].ActType = 2;
		// Slot 0 is the integer 7875 and slot 1's 10987.5f stores 10987. Slot 2 is 3600.
		// SkillPower is 561, 466 and 679, all different.
		MapContentArr[2002].NodeContentArr[0].Powerful = 7875;
		MapContentArr[2002].NodeContentArr[0].SkillPower = 561;
		MapContentArr[2002].NodeContentArr[1].ActType = 2;
		MapContentArr[2002].NodeContentArr[1].Powerful = (int)10987.5f;
		MapContentArr[2002].NodeContentArr[1].SkillPower = 466;
		MapContentArr[2002].NodeContentArr[2].ActType = 2;
		MapContentArr[2002].NodeContentArr[2].Powerful = 3600;
		MapContentArr[2002].NodeContentArr[2].SkillPower = 679;
		//002_03_02_tbljiig
		MapContentArr[2003].NodeContentArr[0].ActType = 2;
		// 11253.75f stores 11253 on slots 0 and 1. Slot 2's 13747.5f stores 13747.
		MapContentArr[2003].NodeContentArr[0].Powerful = (int)11253.75f;
		MapContentArr[2003].NodeContentArr[0].SkillPower = 1072;
		MapContentArr[2003].NodeContentArr[1].ActType = 2;
		MapContentArr[2003].NodeContentArr[1].Powerful = (int)11253.75f;
		MapContentArr[2003].NodeContentArr[1].SkillPower = 1072;
		MapContentArr[2003].NodeContentArr[2].ActType = 2;
		MapContentArr[2003].NodeContentArr[2].Powerful = (int)13747.5f;
		MapContentArr[2003].NodeContentArr[2].SkillPower = 1760691;
		//002_03_03_tbljig
		MapContentArr[2004].NodeContentArr[0].ActType = 2;
		// 5485.05f gives 5485, 8227.575f gives 8227 and 8736.3f gives 8736.
		MapContentArr[2004].NodeContentArr[0].Powerful = (int)5485.05f;
		MapContentArr[2004].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2004].NodeContentArr[1].ActType = 2;
		MapContentArr[2004].NodeContentArr[1].Powerful = (int)8227.575f;
		MapContentArr[2004].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2004].NodeContentArr[2].ActType = 2;
		MapContentArr[2004].NodeContentArr[2].Powerful = (int)8736.3f;
		MapContentArr[2004].NodeContentArr[2].SkillPower = 688;
		//002_03_04_tbljiim
		MapContentArr[2005].NodeContentArr[0].ActType = 2;
		// 8422.65f stores 8422, 11750.4f stores 11750 and 3847.95f stores 3847.
		MapContentArr[2005].NodeContentArr[0].Powerful = (int)8422.65f;
		MapContentArr[2005].NodeContentArr[0].SkillPower = 551;
		MapContentArr[2005].NodeContentArr[1].ActType = 2;
		MapContentArr[2005].NodeContentArr[1].Powerful = (int)11750.4f;
		MapContentArr[2005].NodeContentArr[1].SkillPower = 551;
		MapContentArr[2005].NodeContentArr[2].ActType = 2;
		MapContentArr[2005].NodeContentArr[2].Powerful = (int)3847.95f;
		MapContentArr[2005].NodeContentArr[2].SkillPower = 709;
		//002_03_05_tbljigg
		MapContentArr[2006].NodeContentArr[0].ActType = 2;
		// 12021.975f becomes 12021 on both slots 0 and 1, and 14680.35f becomes 14680.
		MapContentArr[2006].NodeContentArr[0].Powerful = (int)12021.975f;
		MapContentArr[2006].NodeContentArr[0].SkillPower = 1120;
		MapContentArr[2006].NodeContentArr[1].ActType = 2;
		MapContentArr[2006].NodeContentArr[1].Powerful = (int)12021.975f;
		MapContentArr[2006].NodeContentArr[1].SkillPower = 1120;
		MapContentArr[2006].NodeContentArr[2].ActType = 2;
		MapContentArr[2006].NodeContentArr[2].Powerful = (int)14680.35f;
		MapContentArr[2006].NodeContentArr[2].SkillPower = 1887721;
		//002_03_06_tbljigm
		MapContentArr[2007].NodeContentArr[0].ActType = 2;
		// 5857.8f stores 5857. 8786.7f is written to both slots 1 and 2 and stores 8786 each time.
		MapContentArr[2007].NodeContentArr[0].Powerful = (int)5857.8f;
		MapContentArr[2007].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2007].NodeContentArr[1].ActType = 2;
		MapContentArr[2007].NodeContentArr[1].Powerful = (int)8786.7f;
		MapContentArr[2007].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2007].NodeContentArr[2].ActType = 2;
		MapContentArr[2007].NodeContentArr[2].Powerful = (int)8786.7f;
		MapContentArr[2007].NodeContentArr[2].SkillPower = 604;
		//002_03_07_tbljigmm
		MapContentArr[2008].NodeContentArr[0].ActType = 2;
		// 8985.6f gives 8985, 12534.6f gives 12534 and 4102.8f gives 4102.
		MapContentArr[2008].NodeContentArr[0].Powerful = (int)8985.6f;
		MapContentArr[2008].NodeContentArr[0].SkillPower = 575;
		MapContentArr[2008].NodeContentArr[1].ActType = 2;
		MapContentArr[2008].NodeContentArr[1].Powerful = (int)12534.6f;
		MapContentArr[2008].NodeContentArr[1].SkillPower = 575;
		MapContentArr[2008].NodeContentArr[2].ActType = 2;
		MapContentArr[2008].NodeContentArr[2].Powerful = (int)4102.8f;
		MapContentArr[2008].NodeContentArr[2].SkillPower = 739;
		//002_03_08_tbljigm
		MapContentArr[2009].NodeContentArr[0].ActType = 2;
		// 12811.5f stores 12811 on slots 0 and 1. Slot 2 is the plain integer 15639.
		MapContentArr[2009].NodeContentArr[0].Powerful = (int)12811.5f;
		MapContentArr[2009].NodeContentArr[0].SkillPower = 1254;
		MapContentArr[2009].NodeContentArr[1].ActType = 2;
		MapContentArr[2009].NodeContentArr[1].Powerful = (int)12811.5f;
		MapContentArr[2009].NodeContentArr[1].SkillPower = 1254;
		MapContentArr[2009].NodeContentArr[2].ActType = 2;
		MapContentArr[2009].NodeContentArr[2].Powerful = 15639;
		MapContentArr[2009].NodeContentArr[2].SkillPower = 2016751;
		//002_03_09_tbljigmd
		MapContentArr[2010].NodeContentArr[0].ActType = 2;
		// 9361.125f stores 9361. 13057.875f on slots 1 and 2 stores 13057; the .875 is dropped.
		MapContentArr[2010].NodeContentArr[0].Powerful = (int)9361.125f;
		MapContentArr[2010].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2010].NodeContentArr[1].ActType = 2;
		MapContentArr[2010].NodeContentArr[1].Powerful = (int)13057.875f;
		MapContentArr[2010].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2010].NodeContentArr[2].ActType = 2;
		MapContentArr[2010].NodeContentArr[2].Powerful = (int)13057.875f;
		MapContentArr[2010].NodeContentArr[2].SkillPower = 777;
		//002_03_0a_tbljige
		MapContentArr[2011].NodeContentArr[0].ActType = 2;
		// 13340.1f gives 13340, 17116.35f gives 17116 and 7552.5f gives 7552.
		MapContentArr[2011].NodeContentArr[0].Powerful = (int)13340.1f;
		MapContentArr[2011].NodeContentArr[0].SkillPower = 600;
		MapContentArr[2011].NodeContentArr[1].ActType = 2;
		MapContentArr[2011].NodeContentArr[1].Powerful = (int)17116.35f;
		MapContentArr[2011].NodeContentArr[1].SkillPower = 600;
		MapContentArr[2011].NodeContentArr[2].ActType = 2;
		MapContentArr[2011].NodeContentArr[2].Powerful = (int)7552.5f;
		MapContentArr[2011].NodeContentArr[2].SkillPower = 1370;
		//002_03_0b_tbljigi
		MapContentArr[2012].NodeContentArr[0].ActType = 2;
		// 17478.074f becomes 17478 twice, and 21079.426f becomes 21079.
		MapContentArr[2012].NodeContentArr[0].Powerful = (int)17478.074f;
		MapContentArr[2012].NodeContentArr[0].SkillPower = 1220;
		MapContentArr[2012].NodeContentArr[1].ActType = 2;
		MapContentArr[2012].NodeContentArr[1].Powerful = (int)17478.074f;
		MapContentArr[2012].NodeContentArr[1].SkillPower = 1220;
		MapContentArr[2012].NodeContentArr[2].ActType = 2;
		MapContentArr[2012].NodeContentArr[2].Powerful = (int)21079.426f;
		MapContentArr[2012].NodeContentArr[2].SkillPower = 2147782;
		//002_03_0c_tbljign
		MapContentArr[2013].NodeContentArr[0].ActType = 2;
		// 9537.75f stores 9537, 13304.25f stores 13304 and 13891.5f stores 13891.
		MapContentArr[2013].NodeContentArr[0].Powerful = (int)9537.75f;
		MapContentArr[2013].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2013].NodeContentArr[1].ActType = 2;
		MapContentArr[2013].NodeContentArr[1].Powerful = (int)13304.25f;
		MapContentArr[2013].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2013].NodeContentArr[2].ActType = 2;
		MapContentArr[2013].NodeContentArr[2].Powerful = (int)13891.5f;
		MapContentArr[2013].NodeContentArr[2].SkillPower = 758;
		//002_03_0d_tbljignn
		MapContentArr[2014].NodeContentArr[0].ActType = 2;
		// 13591.8f gives 13591 and 17439.3f gives 17439. Slot 2 is the integer 7695.
		MapContentArr[2014].NodeContentArr[0].Powerful = (int)13591.8f;
		MapContentArr[2014].NodeContentArr[0].SkillPower = 606;
		MapContentArr[2014].NodeContentArr[1].ActType = 2;
		MapContentArr[2014].NodeContentArr[1].Powerful = (int)17439.3f;
		MapContentArr[2014].NodeContentArr[1].SkillPower = 606;
		MapContentArr[2014].NodeContentArr[2].ActType = 2;
		MapContentArr[2014].NodeContentArr[2].Powerful = 7695;
		MapContentArr[2014].NodeContentArr[2].SkillPower = 1383;
		//002_03_0e_tbljignm
		MapContentArr[2015].NodeContentArr[0].ActType = 2;
		// 17807.85f stores 17807 on slots 0 and 1, and 21477.15f stores 21477. This ends the 2001
		// to 2015 run.
		MapContentArr[2015].NodeContentArr[0].Powerful = (int)17807.85f;
		MapContentArr[2015].NodeContentArr[0].SkillPower = 1232;
		MapContentArr[2015].NodeContentArr[1].ActType = 2;
		MapContentArr[2015].NodeContentArr[1].Powerful = (int)17807.85f;
		MapContentArr[2015].NodeContentArr[1].SkillPower = 1232;
		MapContentArr[2015].NodeContentArr[2].ActType = 2;
		MapContentArr[2015].NodeContentArr[2].Powerful = (int)21477.15f;
		MapContentArr[2015].NodeContentArr[2].SkillPower = 2166789;
		//002_04_00_tbljuggq
		MapContentArr[2101].NodeContentArr[0].ActType = 2;
		// Index 2101 starts the next run. 10135.125f gives 10135, 14276.625f gives 14276 and
		// 15064.5f gives 15064.
		MapContentArr[2101].NodeContentArr[0].Powerful = (int)10135.125f;
		MapContentArr[2101].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2101].NodeContentArr[1].ActType = 2;
		MapContentArr[2101].NodeContentArr[1].Powerful = (int)14276.625f;
		MapContentArr[2101].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2101].NodeContentArr[2].ActType = 2;
		MapContentArr[2101].NodeContentArr[2].Powerful = (int)15064.5f;
		MapContentArr[2101].NodeContentArr[2].SkillPower = 803;
		//002_04_01_tbljugg
		MapContentArr[2102].NodeContentArr[0].ActType = 2;
		// 14429.25f stores 14429, 18653.25f stores 18653 and 8332.5f stores 8332. SkillPower on
		// slots 0 and 1 is not equal here: 631 against 641.
		MapContentArr[2102].NodeContentArr[0].Powerful = (int)14429.25f;
		MapContentArr[2102].NodeContentArr[0].SkillPower = 631;
		MapContentArr[2102].NodeContentArr[1].ActType = 2;
		MapContentArr[2102].NodeContentArr[1].Powerful = (int)18653.25f;
		MapContentArr[2102].NodeContentArr[1].SkillPower = 641;
		MapContentArr[2102].NodeContentArr[2].ActType = 2;
		MapContentArr[2102].NodeContentArr[2].Powerful = (int)8332.5f;
		MapContentArr[2102].NodeContentArr[2].SkillPower = 1461;
		//002_04_02_tbljugg
		MapContentArr[2103].NodeContentArr[0].ActType = 2;
		// 18888.375f becomes 18888 on slots 0 and 1. 22774.125f becomes 22774.
		MapContentArr[2103].NodeContentArr[0].Powerful = (int)18888.375f;
		MapContentArr[2103].NodeContentArr[0].SkillPower = 1282;
		MapContentArr[2103].NodeContentArr[1].ActType = 2;
		MapContentArr[2103].NodeContentArr[1].Powerful = (int)18888.375f;
		MapContentArr[2103].NodeContentArr[1].SkillPower = 1282;
		MapContentArr[2103].NodeContentArr[2].ActType = 2;
		MapContentArr[2103].NodeContentArr[2].Powerful = (int)22774.125f;
		MapContentArr[2103].NodeContentArr[2].SkillPower = 2300820;
		//002_04_03_tbljugg
		MapContentArr[2104].NodeContentArr[0].ActType = 2;
		// 15132.6f stores 15132. Slots 1 and 2 are the integers 19614 and 20286.
		MapContentArr[2104].NodeContentArr[0].Powerful = (int)15132.6f;
		MapContentArr[2104].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2104].NodeContentArr[1].ActType = 2;
		MapContentArr[2104].NodeContentArr[1].Powerful = 19614;
		MapContentArr[2104].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2104].NodeContentArr[2].ActType = 2;
		MapContentArr[2104].NodeContentArr[2].Powerful = 20286;
		MapContentArr[2104].NodeContentArr[2].SkillPower = 836;
		//002_04_04_tbljugmm
		MapContentArr[2105].NodeContentArr[0].ActType = 2;
		// 19756.8f gives 19756 and 24406.2f gives 24406. Slot 2's 12545.4f gives 12545.
		MapContentArr[2105].NodeContentArr[0].Powerful = (int)19756.8f;
		MapContentArr[2105].NodeContentArr[0].SkillPower = 667;
		MapContentArr[2105].NodeContentArr[1].ActType = 2;
		MapContentArr[2105].NodeContentArr[1].Powerful = (int)24406.2f;
		MapContentArr[2105].NodeContentArr[1].SkillPower = 667;
		MapContentArr[2105].NodeContentArr[2].ActType = 2;
		MapContentArr[2105].NodeContentArr[2].Powerful = (int)12545.4f;
		MapContentArr[2105].NodeContentArr[2].SkillPower = 1519;
		//002_04_05_tbljugm
		MapContentArr[2106].NodeContentArr[0].ActType = 2;
		// Slot 0 repeats 24406.2f from map 2105's slot 1 and stores 24406. Slot 1 is a different
		// integer, 24549, with SkillPower 1356 instead of 1334, so the first two slots of this map
		// are not identical.
		MapContentArr[2106].NodeContentArr[0].Powerful = (int)24406.2f;
		MapContentArr[2106].NodeContentArr[0].SkillPower = 1334;
		MapContentArr[2106].NodeContentArr[1].ActType = 2;
		MapContentArr[2106].NodeContentArr[1].Powerful = 24549;
		MapContentArr[2106].NodeContentArr[1].SkillPower = 1356;
		MapContentArr[2106].NodeContentArr[2].ActType = 2;
		MapContentArr[2106].NodeContentArr[2].Powerful = (int)28732.2f;
		MapContentArr[2106].NodeContentArr[2].SkillPower = 2494864;
		//002_04_06_tbljugm
		MapContentArr[2107].NodeContentArr[0].ActType = 2;
		// 16313.4f stores 16313, 20887.65f stores 20887 and 21610.125f stores 21610.
		MapContentArr[2107].NodeContentArr[0].Powerful = (int)16313.4f;
		MapContentArr[2107].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2107].NodeContentArr[1].ActType = 2;
		MapContentArr[2107].NodeContentArr[1].Powerful = (int)20887.65f;
		MapContentArr[2107].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2107].NodeContentArr[2].ActType = 2;
		MapContentArr[2107].NodeContentArr[2].Powerful = (int)21610.125f;
		MapContentArr[2107].NodeContentArr[2].SkillPower = 882;
		//002_04_07_tbljugm
		MapContentArr[2108].NodeContentArr[0].ActType = 2;
		// 21131.324f gives 21131, 25791.074f gives 25791 and 13979.25f gives 13979.
		MapContentArr[2108].NodeContentArr[0].Powerful = (int)21131.324f;
		MapContentArr[2108].NodeContentArr[0].SkillPower = 694;
		MapContentArr[2108].NodeContentArr[1].ActType = 2;
		MapContentArr[2108].NodeContentArr[1].Powerful = (int)25791.074f;
		MapContentArr[2108].NodeContentArr[1].SkillPower = 694;
		MapContentArr[2108].NodeContentArr[2].ActType = 2;
		MapContentArr[2108].NodeContentArr[2].Powerful = (int)13979.25f;
		MapContentArr[2108].NodeContentArr[2].SkillPower = 1682;
		//002_04_08_tbljugmk
		MapContentArr[2109].NodeContentArr[0].ActType = 2;
		// 25936.426f becomes 25936 on slots 0 and 1. Slot 2 is the integer 31464.
		MapContentArr[2109].NodeContentArr[0].Powerful = (int)25936.426f;
		MapContentArr[2109].NodeContentArr[0].SkillPower = 1408;
		MapContentArr[2109].NodeContentArr[1].ActType = 2;
		MapContentArr[2109].NodeContentArr[1].Powerful = (int)25936.426f;
		MapContentArr[2109].NodeContentArr[1].SkillPower = 1408;
		MapContentArr[2109].NodeContentArr[2].ActType = 2;
		MapContentArr[2109].NodeContentArr[2].Powerful = 31464;
		MapContentArr[2109].NodeContentArr[2].SkillPower = 2692014;
		//002_04_09_tbljugmm
		MapContentArr[2110].NodeContentArr[0].ActType = 2;
		// 17217.3f stores 17217 and 22119.75f stores 22119. Slot 2 is the integer 23055.
		MapContentArr[2110].NodeContentArr[0].Powerful = (int)17217.3f;
		MapContentArr[2110].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2110].NodeContentArr[1].ActType = 2;
		MapContentArr[2110].NodeContentArr[1].Powerful = (int)22119.75f;
		MapContentArr[2110].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2110].NodeContentArr[2].ActType = 2;
		MapContentArr[2110].NodeContentArr[2].Powerful = 23055;
		MapContentArr[2110].NodeContentArr[2].SkillPower = 916;
		//002_04_0a_tbljugmmk
		MapContentArr[2111].NodeContentArr[0].ActType = 2;
		// 22293.75f gives 22293, 27431.1f gives 27431 and 15007.5f gives 15007. SkillPower on
		// slots 0 and 1 is 720 and 731.
		MapContentArr[2111].NodeContentArr[0].Powerful = (int)22293.75f;
		MapContentArr[2111].NodeContentArr[0].SkillPower = 720;
		MapContentArr[2111].NodeContentArr[1].ActType = 2;
		MapContentArr[2111].NodeContentArr[1].Powerful = (int)27431.1f;
		MapContentArr[2111].NodeContentArr[1].SkillPower = 731;
		MapContentArr[2111].NodeContentArr[2].ActType = 2;
		MapContentArr[2111].NodeContentArr[2].Powerful = (int)15007.5f;
		MapContentArr[2111].NodeContentArr[2].SkillPower = 1768;
		//002_04_0b_tbljugmw
		MapContentArr[2112].NodeContentArr[0].ActType = 2;
		// 27505.05f stores 27505 twice, and 33425.4f stores 33425.
		MapContentArr[2112].NodeContentArr[0].Powerful = (int)27505.05f;
		MapContentArr[2112].NodeContentArr[0].SkillPower = 1482;
		MapContentArr[2112].NodeContentArr[1].ActType = 2;
		MapContentArr[2112].NodeContentArr[1].Powerful = (int)27505.05f;
		MapContentArr[2112].NodeContentArr[1].SkillPower = 1482;
		MapContentArr[2112].NodeContentArr[2].ActType = 2;
		MapContentArr[2112].NodeContentArr[2].Powerful = (int)33425.4f;
		MapContentArr[2112].NodeContentArr[2].SkillPower = 2833050;
		//002_04_0c_tbljugn
		MapContentArr[2113].NodeContentArr[0].ActType = 2;
		// 23099.85f gives 23099, 30160.8f gives 30160 and 30799.8f gives 30799.
		MapContentArr[2113].NodeContentArr[0].Powerful = (int)23099.85f;
		MapContentArr[2113].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2113].NodeContentArr[1].ActType = 2;
		MapContentArr[2113].NodeContentArr[1].Powerful = (int)30160.8f;
		MapContentArr[2113].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2113].NodeContentArr[2].ActType = 2;
		MapContentArr[2113].NodeContentArr[2].Powerful = (int)30799.8f;
		MapContentArr[2113].NodeContentArr[2].SkillPower = 1164;
		//002_04_0d_tbljugnk
		MapContentArr[2114].NodeContentArr[0].ActType = 2;
		// 29708.176f stores 29708 and 38989.65f stores 38989. Slot 2's 29649.6f stores 29649.
		// SkillPower on slots 0 and 1 is 915 and 927.
		MapContentArr[2114].NodeContentArr[0].Powerful = (int)29708.176f;
		MapContentArr[2114].NodeContentArr[0].SkillPower = 915;
		MapContentArr[2114].NodeContentArr[1].ActType = 2;
		MapContentArr[2114].NodeContentArr[1].Powerful = (int)38989.65f;
		MapContentArr[2114].NodeContentArr[1].SkillPower = 927;
		MapContentArr[2114].NodeContentArr[2].ActType = 2;
		MapContentArr[2114].NodeContentArr[2].Powerful = (int)29649.6f;
		MapContentArr[2114].NodeContentArr[2].SkillPower = 2404;
		//002_04_0e_tbljugnk
		MapContentArr[2115].NodeContentArr[0].ActType = 2;
		// Slot 0 repeats 38989.65f from map 2114's slot 1 and stores 38989. Slot 1's 40123.875f
		// stores 40123 and slot 2's 49948.5f stores 49948. This ends the 2101 to 2115 run.
		MapContentArr[2115].NodeContentArr[0].Powerful = (int)38989.65f;
		MapContentArr[2115].NodeContentArr[0].SkillPower = 1854;
		MapContentArr[2115].NodeContentArr[1].ActType = 2;
		MapContentArr[2115].NodeContentArr[1].Powerful = (int)40123.875f;
		MapContentArr[2115].NodeContentArr[1].SkillPower = 1946;
		MapContentArr[2115].NodeContentArr[2].ActType = 2;
		MapContentArr[2115].NodeContentArr[2].Powerful = (int)49948.5f;
		MapContentArr[2115].NodeContentArr[2].SkillPower = 3997045;
		//002_05_01_tbljkl
		MapContentArr[2201].NodeContentArr[0].ActType = 2;
		// Index 2201 starts the last ActType 2 run. 26708.4f gives 26708, 34457.4f gives 34457 and
		// 35202.6f gives 35202.
		MapContentArr[2201].NodeContentArr[0].Powerful = (int)26708.4f;
		MapContentArr[2201].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2201].NodeContentArr[1].ActType = 2;
		MapContentArr[2201].NodeContentArr[1].Powerful = (int)34457.4f;
		MapContentArr[2201].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2201].NodeContentArr[2].ActType = 2;
		MapContentArr[2201].NodeContentArr[2].Powerful = (int)35202.6f;
		MapContentArr[2201].NodeContentArr[2].SkillPower = 1262;
		//002_05_00_tbljkm
		MapContentArr[2202].NodeContentArr[0].ActType = 2;
		// 35413.2f stores 35413 and 43135.2f stores 43135. Slot 2's 32572.8f stores 32572.
		MapContentArr[2202].NodeContentArr[0].Powerful = (int)35413.2f;
		MapContentArr[2202].NodeContentArr[0].SkillPower = 1003;
		MapContentArr[2202].NodeContentArr[1].ActType = 2;
		MapContentArr[2202].NodeContentArr[1].Powerful = (int)43135.2f;
		MapContentArr[2202].NodeContentArr[1].SkillPower = 1003;
		MapContentArr[2202].NodeContentArr[2].ActType = 2;
		MapContentArr[2202].NodeContentArr[2].Powerful = (int)32572.8f;
		MapContentArr[2202].NodeContentArr[2].SkillPower = 2571;
		//002_05_03_tbljkm
		MapContentArr[2203].NodeContentArr[0].ActType = 2;
		// Slots 0 and 1 get the integer 43551. Slot 2's 53627.4f truncates to 53627.
		MapContentArr[2203].NodeContentArr[0].Powerful = 43551;
		MapContentArr[2203].NodeContentArr[0].SkillPower = 2006;
		MapContentArr[2203].NodeContentArr[1].ActType = 2;
		MapContentArr[2203].NodeContentArr[1].Powerful = 43551;
		MapContentArr[2203].NodeContentArr[1].SkillPower = 2006;
		MapContentArr[2203].NodeContentArr[2].ActType = 2;
		MapContentArr[2203].NodeContentArr[2].Powerful = (int)53627.4f;
		MapContentArr[2203].NodeContentArr[2].SkillPower = 4225609;
		//002_05_04_tbljkn
		MapContentArr[2204].NodeContentArr[0].ActType = 2;
		// 28667.1f gives 28667, 36715.35f gives 36715 and 38171.7f gives 38171.
		MapContentArr[2204].NodeContentArr[0].Powerful = (int)28667.1f;
		MapContentArr[2204].NodeContentArr[0].SkillPower = 0;
		MapContentArr[2204].NodeContentArr[1].ActType = 2;
		MapContentArr[2204].NodeContentArr[1].Powerful = (int)36715.35f;
		MapContentArr[2204].NodeContentArr[1].SkillPower = 0;
		MapContentArr[2204].NodeContentArr[2].ActType = 2;
		MapContentArr[2204].NodeContentArr[2].Powerful = (int)38171.7f;
		MapContentArr[2204].NodeContentArr[2].SkillPower = 1316;
		//002_05_05_tbljkk
		MapContentArr[2205].NodeContentArr[0].ActType = 2;
		// 37525.65f stores 37525, 45792.9f stores 45792 and 34793.625f stores 34793.
		MapContentArr[2205].NodeContentArr[0].Powerful = (int)37525.65f;
		MapContentArr[2205].NodeContentArr[0].SkillPower = 1035;
		MapContentArr[2205].NodeContentArr[1].ActType = 2;
		MapContentArr[2205].NodeContentArr[1].Powerful = (int)45792.9f;
		MapContentArr[2205].NodeContentArr[1].SkillPower = 1035;
		MapContentArr[2205].NodeContentArr[2].ActType = 2;
		MapContentArr[2205].NodeContentArr[2].Powerful = (int)34793.625f;
		MapContentArr[2205].NodeContentArr[2].SkillPower = 2701;
		//002_05_06_tbljkkk
		MapContentArr[2206].NodeContentArr[0].ActType = 2;
		// 46400.625f becomes 46400 on slots 0 and 1, and 57432.75f becomes 57432. This is the last
		// ActType 2 entry; nothing from 2207 to 3000 is written.
		MapContentArr[2206].NodeContentArr[0].Powerful = (int)46400.625f;
		MapContentArr[2206].NodeContentArr[0].SkillPower = 2092;
		MapContentArr[2206].NodeContentArr[1].ActType = 2;
		MapContentArr[2206].NodeContentArr[1].Powerful = (int)46400.625f;
		MapContentArr[2206].NodeContentArr[1].SkillPower = 2092;
		MapContentArr[2206].NodeContentArr[2].ActType = 2;
		MapContentArr[2206].NodeContentArr[2].Powerful = (int)57432.75f;
		MapContentArr[2206].NodeContentArr[2].SkillPower = 4457173;
		//003_150_01_taa
		MapContentArr[3001].NodeContentArr[0].ActType = 3;
		// ActType becomes 3 here and stays 3 for every remaining assignment, including the
		// five-slot entries. 7951.5f stores 7951, 12183.75f stores 12183 and 11927.25f stores
		// 11927. In this map slot 1, not slot 2, has the largest Powerful.
		MapContentArr[3001].NodeContentArr[0].Powerful = (int)7951.5f;
		MapContentArr[3001].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3001].NodeContentArr[1].ActType = 3;
		MapContentArr[3001].NodeContentArr[1].Powerful = (int)12183.75f;
		MapContentArr[3001].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3001].NodeContentArr[2].ActType = 3;
		MapContentArr[3001].NodeContentArr[2].Powerful = (int)11927.25f;
		MapContentArr[3001].NodeContentArr[2].SkillPower = 778;
		//003_150_02_ta
		MapContentArr[3002].NodeContentArr[0].ActType = 3;
		// Slot 0's 12183.75f matches map 3001's slot 1 and stores 12183. 16877.7f stores 16877,
		// and slot 2's 4693.95f stores 4693.
		MapContentArr[3002].NodeContentArr[0].Powerful = (int)12183.75f;
		MapContentArr[3002].NodeContentArr[0].SkillPower = 723;
		MapContentArr[3002].NodeContentArr[1].ActType = 3;
		MapContentArr[3002].NodeContentArr[1].Powerful = (int)16877.7f;
		MapContentArr[3002].NodeContentArr[1].SkillPower = 596;
		MapContentArr[3002].NodeContentArr[2].ActType = 3;
		MapContentArr[3002].NodeContentArr[2].Powerful = (int)4693.95f;
		MapContentArr[3002].NodeContentArr[2].SkillPower = 797;
		//003_150_03_tar
		MapContentArr[3003].NodeContentArr[0].ActType = 3;
		// 15941.475f stores 15941 on slots 0 and 1. 17232.525f stores 17232.
		MapContentArr[3003].NodeContentArr[0].Powerful = (int)15941.475f;
		MapContentArr[3003].NodeContentArr[0].SkillPower = 1392;
		MapContentArr[3003].NodeContentArr[1].ActType = 3;
		MapContentArr[3003].NodeContentArr[1].Powerful = (int)15941.475f;
		MapContentArr[3003].NodeContentArr[1].SkillPower = 1392;
		MapContentArr[3003].NodeContentArr[2].ActType = 3;
		MapContentArr[3003].NodeContentArr[2].Powerful = (int)17232.525f;
		MapContentArr[3003].NodeContentArr[2].SkillPower = 1747;
		//003_150_04_tbz
		MapContentArr[3004].NodeContentArr[0].ActType = 3;
		// Slot 0 is the integer 8526. 12745.5f is written to slots 1 and 2 and stores 12745 both
		// times.
		MapContentArr[3004].NodeContentArr[0].Powerful = 8526;
		MapContentArr[3004].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3004].NodeContentArr[1].ActType = 3;
		MapContentArr[3004].NodeContentArr[1].Powerful = (int)12745.5f;
		MapContentArr[3004].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3004].NodeContentArr[2].ActType = 3;
		MapContentArr[3004].NodeContentArr[2].Powerful = (int)12745.5f;
		MapContentArr[3004].NodeContentArr[2].SkillPower = 811;
		//003_150_05_tazn
		MapContentArr[3005].NodeContentArr[0].ActType = 3;
		// 13006.5f gives 13006. Slot 1 is the integer 17313, and slot 2's 4976.4f gives 4976.
		// SkillPower on slots 0 and 1 differs by one: 713 against 712.
		MapContentArr[3005].NodeContentArr[0].Powerful = (int)13006.5f;
		MapContentArr[3005].NodeContentArr[0].SkillPower = 713;
		MapContentArr[3005].NodeContentArr[1].ActType = 3;
		MapContentArr[3005].NodeContentArr[1].Powerful = 17313;
		MapContentArr[3005].NodeContentArr[1].SkillPower = 712;
		MapContentArr[3005].NodeContentArr[2].ActType = 3;
		MapContentArr[3005].NodeContentArr[2].Powerful = (int)4976.4f;
		MapContentArr[3005].NodeContentArr[2].SkillPower = 829;
		//003_150_06_tazz
		MapContentArr[3006].NodeContentArr[0].ActType = 3;
		// 16891.05f stores 16891 and 16208.1f stores 16208, so slot 1 is below slot 0 here. Slot 2
		// is the integer 17574.
		MapContentArr[3006].NodeContentArr[0].Powerful = (int)16891.05f;
		MapContentArr[3006].NodeContentArr[0].SkillPower = 1448;
		MapContentArr[3006].NodeContentArr[1].ActType = 3;
		MapContentArr[3006].NodeContentArr[1].Powerful = (int)16208.1f;
		MapContentArr[3006].NodeContentArr[1].SkillPower = 1447;
		MapContentArr[3006].NodeContentArr[2].ActType = 3;
		MapContentArr[3006].NodeContentArr[2].Powerful = 17574;
		MapContentArr[3006].NodeContentArr[2].SkillPower = 1678;
		//003_150_07_tazg
		MapContentArr[3007].NodeContentArr[0].ActType = 3;
		// 8938.5f gives 8938, 13407.75f gives 13407 and 13496.25f gives 13496.
		MapContentArr[3007].NodeContentArr[0].Powerful = (int)8938.5f;
		MapContentArr[3007].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3007].NodeContentArr[1].ActType = 3;
		MapContentArr[3007].NodeContentArr[1].Powerful = (int)13407.75f;
		MapContentArr[3007].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3007].NodeContentArr[2].ActType = 3;
		MapContentArr[3007].NodeContentArr[2].Powerful = (int)13496.25f;
		MapContentArr[3007].NodeContentArr[2].SkillPower = 774;
		//003_150_08_tazk
		MapContentArr[3008].NodeContentArr[0].ActType = 3;
		// 13673.25f stores 13673, 18319.5f stores 18319 and 5265.75f stores 5265.
		MapContentArr[3008].NodeContentArr[0].Powerful = (int)13673.25f;
		MapContentArr[3008].NodeContentArr[0].SkillPower = 741;
		MapContentArr[3008].NodeContentArr[1].ActType = 3;
		MapContentArr[3008].NodeContentArr[1].Powerful = (int)18319.5f;
		MapContentArr[3008].NodeContentArr[1].SkillPower = 741;
		MapContentArr[3008].NodeContentArr[2].ActType = 3;
		MapContentArr[3008].NodeContentArr[2].Powerful = (int)5265.75f;
		MapContentArr[3008].NodeContentArr[2].SkillPower = 861;
		//003_150_09_tazx
		MapContentArr[3009].NodeContentArr[0].ActType = 3;
		// Slot 0 is the integer 18585. 17863.725f stores 17863 and 19306.275f stores 19306.
		MapContentArr[3009].NodeContentArr[0].Powerful = 18585;
		MapContentArr[3009].NodeContentArr[0].SkillPower = 1600;
		MapContentArr[3009].NodeContentArr[1].ActType = 3;
		MapContentArr[3009].NodeContentArr[1].Powerful = (int)17863.725f;
		MapContentArr[3009].NodeContentArr[1].SkillPower = 1600;
		MapContentArr[3009].NodeContentArr[2].ActType = 3;
		MapContentArr[3009].NodeContentArr[2].Powerful = (int)19306.275f;
		MapContentArr[3009].NodeContentArr[2].SkillPower = 1745;
		//003_150_0a_TAZXG
		MapContentArr[3010].NodeContentArr[0].ActType = 3;
		// Slots 0 and 1 are the integers 14265 and 18990. Slot 2's 18256.5f stores 18256.
		MapContentArr[3010].NodeContentArr[0].Powerful = 14265;
		MapContentArr[3010].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3010].NodeContentArr[1].ActType = 3;
		MapContentArr[3010].NodeContentArr[1].Powerful = 18990;
		MapContentArr[3010].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3010].NodeContentArr[2].ActType = 3;
		MapContentArr[3010].NodeContentArr[2].Powerful = (int)18256.5f;
		MapContentArr[3010].NodeContentArr[2].SkillPower = 914;
		//003_150_0b_TAZXG
		MapContentArr[3011].NodeContentArr[0].ActType = 3;
		// Every Powerful here is an integer (19350, 24165, 10377). SkillPower on slots 0 and 1 is
		// 772 and 770.
		MapContentArr[3011].NodeContentArr[0].Powerful = 19350;
		MapContentArr[3011].NodeContentArr[0].SkillPower = 772;
		MapContentArr[3011].NodeContentArr[1].ActType = 3;
		MapContentArr[3011].NodeContentArr[1].Powerful = 24165;
		MapContentArr[3011].NodeContentArr[1].SkillPower = 770;
		MapContentArr[3011].NodeContentArr[2].ActType = 3;
		MapContentArr[3011].NodeContentArr[2].Powerful = 10377;
		MapContentArr[3011].NodeContentArr[2].SkillPower = 1664;
		//003_150_0c_TAZXG
		MapContentArr[3012].NodeContentArr[0].ActType = 3;
		// 23764.5f gives 23764. Slots 1 and 2 are the integers 23004 and 24525.
		MapContentArr[3012].NodeContentArr[0].Powerful = (int)23764.5f;
		MapContentArr[3012].NodeContentArr[0].SkillPower = 1566;
		MapContentArr[3012].NodeContentArr[1].ActType = 3;
		MapContentArr[3012].NodeContentArr[1].Powerful = 23004;
		MapContentArr[3012].NodeContentArr[1].SkillPower = 1565;
		MapContentArr[3012].NodeContentArr[2].ActType = 3;
		MapContentArr[3012].NodeContentArr[2].Powerful = 24525;
		MapContentArr[3012].NodeContentArr[2].SkillPower = 1921;
		//003_150_0d_TAZXK
		MapContentArr[3013].NodeContentArr[0].ActType = 3;
		// 15051.75f stores 15051 and 20038.5f stores 20038. Slot 2 is the integer 20130.
		MapContentArr[3013].NodeContentArr[0].Powerful = (int)15051.75f;
		MapContentArr[3013].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3013].NodeContentArr[1].ActType = 3;
		MapContentArr[3013].NodeContentArr[1].Powerful = (int)20038.5f;
		MapContentArr[3013].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3013].NodeContentArr[2].ActType = 3;
		MapContentArr[3013].NodeContentArr[2].Powerful = 20130;
		MapContentArr[3013].NodeContentArr[2].SkillPower = 913;
		//003_150_0e_TAZXK
		MapContentArr[3014].NodeContentArr[0].ActType = 3;
		// 20404.5f gives 20404, 25482.75f gives 25482 and 10943.4f gives 10943.
		MapContentArr[3014].NodeContentArr[0].Powerful = (int)20404.5f;
		MapContentArr[3014].NodeContentArr[0].SkillPower = 801;
		MapContentArr[3014].NodeContentArr[1].ActType = 3;
		MapContentArr[3014].NodeContentArr[1].Powerful = (int)25482.75f;
		MapContentArr[3014].NodeContentArr[1].SkillPower = 800;
		MapContentArr[3014].NodeContentArr[2].ActType = 3;
		MapContentArr[3014].NodeContentArr[2].Powerful = (int)10943.4f;
		MapContentArr[3014].NodeContentArr[2].SkillPower = 1727;
		//003_150_0f_XAZXK
		MapContentArr[3015].NodeContentArr[0].ActType = 3;
		// 24865.125f stores 24865, 24064.5f stores 24064 and 25757.25f stores 25757. Index 3015
		// ends this run.
		MapContentArr[3015].NodeContentArr[0].Powerful = (int)24865.125f;
		MapContentArr[3015].NodeContentArr[0].SkillPower = 1603;
		MapContentArr[3015].NodeContentArr[1].ActType = 3;
		MapContentArr[3015].NodeContentArr[1].Powerful = (int)24064.5f;
		MapContentArr[3015].NodeContentArr[1].SkillPower = 1602;
		MapContentArr[3015].NodeContentArr[2].ActType = 3;
		MapContentArr[3015].NodeContentArr[2].Powerful = (int)25757.25f;
		MapContentArr[3015].NodeContentArr[2].SkillPower = 1866;
		//003_200_01_baa
		MapContentArr[3101].NodeContentArr[0].ActType = 3;
		// Index 3101 starts the next run. 15298.5f gives 15298. Slots 1 and 2 are the integers
		// 20367 and 20460.
		MapContentArr[3101].NodeContentArr[0].Powerful = (int)15298.5f;
		MapContentArr[3101].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3101].NodeContentArr[1].ActType = 3;
		MapContentArr[3101].NodeContentArr[1].Powerful = 20367;
		MapContentArr[3101].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3101].NodeContentArr[2].ActType = 3;
		MapContentArr[3101].NodeContentArr[2].Powerful = 20460;
		MapContentArr[3101].NodeContentArr[2].SkillPower = 920;
		//003_200_02_ba
		MapContentArr[3102].NodeContentArr[0].ActType = 3;
		// Slot 0 is the integer 20739. 25900.5f stores 25900 and 11122.8f stores 11122.
		MapContentArr[3102].NodeContentArr[0].Powerful = 20739;
		MapContentArr[3102].NodeContentArr[0].SkillPower = 808;
		MapContentArr[3102].NodeContentArr[1].ActType = 3;
		MapContentArr[3102].NodeContentArr[1].Powerful = (int)25900.5f;
		MapContentArr[3102].NodeContentArr[1].SkillPower = 807;
		MapContentArr[3102].NodeContentArr[2].ActType = 3;
		MapContentArr[3102].NodeContentArr[2].Powerful = (int)11122.8f;
		MapContentArr[3102].NodeContentArr[2].SkillPower = 1742;
		//003_200_03_bar
		MapContentArr[3103].NodeContentArr[0].ActType = 3;
		// 25458.75f gives 25458. Slot 1 is 24645, and 26365.5f gives 26365.
		MapContentArr[3103].NodeContentArr[0].Powerful = (int)25458.75f;
		MapContentArr[3103].NodeContentArr[0].SkillPower = 1640;
		MapContentArr[3103].NodeContentArr[1].ActType = 3;
		MapContentArr[3103].NodeContentArr[1].Powerful = 24645;
		MapContentArr[3103].NodeContentArr[1].SkillPower = 1639;
		MapContentArr[3103].NodeContentArr[2].ActType = 3;
		MapContentArr[3103].NodeContentArr[2].Powerful = (int)26365.5f;
		MapContentArr[3103].NodeContentArr[2].SkillPower = 1908;
		//003_200_04_bbz
		MapContentArr[3104].NodeContentArr[0].ActType = 3;
		// 20624.625f stores 20624. 26885.25f appears on slots 1 and 2 and stores 26885 each time.
		MapContentArr[3104].NodeContentArr[0].Powerful = (int)20624.625f;
		MapContentArr[3104].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3104].NodeContentArr[1].ActType = 3;
		MapContentArr[3104].NodeContentArr[1].Powerful = (int)26885.25f;
		MapContentArr[3104].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3104].NodeContentArr[2].ActType = 3;
		MapContentArr[3104].NodeContentArr[2].Powerful = (int)26885.25f;
		MapContentArr[3104].NodeContentArr[2].SkillPower = 955;
		//003_200_05_baz
		MapContentArr[3105].NodeContentArr[0].ActType = 3;
		// 27263.25f gives 27263. Slot 1 is the integer 32697, and 17236.8f gives 17236.
		MapContentArr[3105].NodeContentArr[0].Powerful = (int)27263.25f;
		MapContentArr[3105].NodeContentArr[0].SkillPower = 839;
		MapContentArr[3105].NodeContentArr[1].ActType = 3;
		MapContentArr[3105].NodeContentArr[1].Powerful = 32697;
		MapContentArr[3105].NodeContentArr[1].SkillPower = 837;
		MapContentArr[3105].NodeContentArr[2].ActType = 3;
		MapContentArr[3105].NodeContentArr[2].Powerful = (int)17236.8f;
		MapContentArr[3105].NodeContentArr[2].SkillPower = 1805;
		//003_200_06_bazn
		MapContentArr[3106].NodeContentArr[0].ActType = 3;
		// 32125.275f stores 32125, 31270.05f stores 31270 and 32980.5f stores 32980.
		MapContentArr[3106].NodeContentArr[0].Powerful = (int)32125.275f;
		MapContentArr[3106].NodeContentArr[0].SkillPower = 1678;
		MapContentArr[3106].NodeContentArr[1].ActType = 3;
		MapContentArr[3106].NodeContentArr[1].Powerful = (int)31270.05f;
		MapContentArr[3106].NodeContentArr[1].SkillPower = 1676;
		MapContentArr[3106].NodeContentArr[2].ActType = 3;
		MapContentArr[3106].NodeContentArr[2].Powerful = (int)32980.5f;
		MapContentArr[3106].NodeContentArr[2].SkillPower = 1936;
		//003_200_07_bazz
		MapContentArr[3107].NodeContentArr[0].ActType = 3;
		// This map uses plain integers: 20952, then 27216 on both slots 1 and 2.
		MapContentArr[3107].NodeContentArr[0].Powerful = 20952;
		MapContentArr[3107].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3107].NodeContentArr[1].ActType = 3;
		MapContentArr[3107].NodeContentArr[1].Powerful = 27216;
		MapContentArr[3107].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3107].NodeContentArr[2].ActType = 3;
		MapContentArr[3107].NodeContentArr[2].Powerful = 27216;
		MapContentArr[3107].NodeContentArr[2].SkillPower = 963;
		//003_200_08_bazg
		MapContentArr[3108].NodeContentArr[0].ActType = 3;
		// Slots 0 and 1 are the integers 27696 and 33216. Slot 2's 18364.8f stores 18364.
		MapContentArr[3108].NodeContentArr[0].Powerful = 27696;
		MapContentArr[3108].NodeContentArr[0].SkillPower = 845;
		MapContentArr[3108].NodeContentArr[1].ActType = 3;
		MapContentArr[3108].NodeContentArr[1].Powerful = 33216;
		MapContentArr[3108].NodeContentArr[1].SkillPower = 844;
		MapContentArr[3108].NodeContentArr[2].ActType = 3;
		MapContentArr[3108].NodeContentArr[2].Powerful = (int)18364.8f;
		MapContentArr[3108].NodeContentArr[2].SkillPower = 1933;
		//003_200_09_bazk
		MapContentArr[3109].NodeContentArr[0].ActType = 3;
		// 32827.2f gives 32827, 31958.4f gives 31958 and 34660.8f gives 34660.
		MapContentArr[3109].NodeContentArr[0].Powerful = (int)32827.2f;
		MapContentArr[3109].NodeContentArr[0].SkillPower = 1714;
		MapContentArr[3109].NodeContentArr[1].ActType = 3;
		MapContentArr[3109].NodeContentArr[1].Powerful = (int)31958.4f;
		MapContentArr[3109].NodeContentArr[1].SkillPower = 1713;
		MapContentArr[3109].NodeContentArr[2].ActType = 3;
		MapContentArr[3109].NodeContentArr[2].Powerful = (int)34660.8f;
		MapContentArr[3109].NodeContentArr[2].SkillPower = 2109;
		//003_200_0a_barz
		MapContentArr[3110].NodeContentArr[0].ActType = 3;
		// 22030.125f stores 22030, 28811.25f stores 28811 and 28713.75f stores 28713, so slot 2
		// ends just below slot 1.
		MapContentArr[3110].NodeContentArr[0].Powerful = (int)22030.125f;
		MapContentArr[3110].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3110].NodeContentArr[1].ActType = 3;
		MapContentArr[3110].NodeContentArr[1].Powerful = (int)28811.25f;
		MapContentArr[3110].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3110].NodeContentArr[2].ActType = 3;
		MapContentArr[3110].NodeContentArr[2].Powerful = (int)28713.75f;
		MapContentArr[3110].NodeContentArr[2].SkillPower = 999;
		//003_200_0b_barzn
		MapContentArr[3111].NodeContentArr[0].ActType = 3;
		// 29103.75f gives 29103. Slot 1 is the integer 35100, and 19100.25f gives 19100.
		// SkillPower on slots 0 and 1 is 876 and 887.
		MapContentArr[3111].NodeContentArr[0].Powerful = (int)29103.75f;
		MapContentArr[3111].NodeContentArr[0].SkillPower = 876;
		MapContentArr[3111].NodeContentArr[1].ActType = 3;
		MapContentArr[3111].NodeContentArr[1].Powerful = 35100;
		MapContentArr[3111].NodeContentArr[1].SkillPower = 887;
		MapContentArr[3111].NodeContentArr[2].ActType = 3;
		MapContentArr[3111].NodeContentArr[2].Powerful = (int)19100.25f;
		MapContentArr[3111].NodeContentArr[2].SkillPower = 2002;
		//003_200_0c_barzg
		MapContentArr[3112].NodeContentArr[0].ActType = 3;
		// 34285.875f stores 34285, 33013.5f stores 33013 and 36206.625f stores 36206. SkillPower
		// on slots 0 and 1 is 1753 and 1727.
		MapContentArr[3112].NodeContentArr[0].Powerful = (int)34285.875f;
		MapContentArr[3112].NodeContentArr[0].SkillPower = 1753;
		MapContentArr[3112].NodeContentArr[1].ActType = 3;
		MapContentArr[3112].NodeContentArr[1].Powerful = (int)33013.5f;
		MapContentArr[3112].NodeContentArr[1].SkillPower = 1727;
		MapContentArr[3112].NodeContentArr[2].ActType = 3;
		MapContentArr[3112].NodeContentArr[2].Powerful = (int)36206.625f;
		MapContentArr[3112].NodeContentArr[2].SkillPower = 2154;
		//003_200_0d_baza
		MapContentArr[3113].NodeContentArr[0].ActType = 3;
		// 24063.676f gives 24063. 31257.75f on slots 1 and 2 gives 31257 for both.
		MapContentArr[3113].NodeContentArr[0].Powerful = (int)24063.676f;
		MapContentArr[3113].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3113].NodeContentArr[1].ActType = 3;
		MapContentArr[3113].NodeContentArr[1].Powerful = (int)31257.75f;
		MapContentArr[3113].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3113].NodeContentArr[2].ActType = 3;
		MapContentArr[3113].NodeContentArr[2].Powerful = (int)31257.75f;
		MapContentArr[3113].NodeContentArr[2].SkillPower = 1047;
		//003_200_0e_bazn
		MapContentArr[3114].NodeContentArr[0].ActType = 3;
		// 31683.75f stores 31683, 38020.5f stores 38020 and 29244.9f stores 29244.
		MapContentArr[3114].NodeContentArr[0].Powerful = (int)31683.75f;
		MapContentArr[3114].NodeContentArr[0].SkillPower = 919;
		MapContentArr[3114].NodeContentArr[1].ActType = 3;
		MapContentArr[3114].NodeContentArr[1].Powerful = (int)38020.5f;
		MapContentArr[3114].NodeContentArr[1].SkillPower = 917;
		MapContentArr[3114].NodeContentArr[2].ActType = 3;
		MapContentArr[3114].NodeContentArr[2].Powerful = (int)29244.9f;
		MapContentArr[3114].NodeContentArr[2].SkillPower = 2258;
		//003_200_0f_bazn
		MapContentArr[3115].NodeContentArr[0].ActType = 3;
		// 38515.727f gives 38515, 37519.95f gives 37519 and 41609.55f gives 41609. This ends the
		// 3101 to 3115 run.
		MapContentArr[3115].NodeContentArr[0].Powerful = (int)38515.727f;
		MapContentArr[3115].NodeContentArr[0].SkillPower = 1964;
		MapContentArr[3115].NodeContentArr[1].ActType = 3;
		MapContentArr[3115].NodeContentArr[1].Powerful = (int)37519.95f;
		MapContentArr[3115].NodeContentArr[1].SkillPower = 1963;
		MapContentArr[3115].NodeContentArr[2].ActType = 3;
		MapContentArr[3115].NodeContentArr[2].Powerful = (int)41609.55f;
		MapContentArr[3115].NodeContentArr[2].SkillPower = 2566;
		//003_250_01_baaa
		MapContentArr[3201].NodeContentArr[0].ActType = 3;
		// Index 3201 starts a shorter run, up to 3206. 28560.6f stores 28560. Slots 1 and 2 are
		// the integers 37098 and 37206.
		MapContentArr[3201].NodeContentArr[0].Powerful = (int)28560.6f;
		MapContentArr[3201].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3201].NodeContentArr[1].ActType = 3;
		MapContentArr[3201].NodeContentArr[1].Powerful = 37098;
		MapContentArr[3201].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3201].NodeContentArr[2].ActType = 3;
		MapContentArr[3201].NodeContentArr[2].Powerful = 37206;
		MapContentArr[3201].NodeContentArr[2].SkillPower = 1203;
		//003_250_02_baa
		MapContentArr[3202].NodeContentArr[0].ActType = 3;
		// Slots 0 and 1 are the integers 37638 and 45144. Slot 2's 34030.8f stores 34030.
		MapContentArr[3202].NodeContentArr[0].Powerful = 37638;
		MapContentArr[3202].NodeContentArr[0].SkillPower = 1054;
		MapContentArr[3202].NodeContentArr[1].ActType = 3;
		MapContentArr[3202].NodeContentArr[1].Powerful = 45144;
		MapContentArr[3202].NodeContentArr[1].SkillPower = 1052;
		MapContentArr[3202].NodeContentArr[2].ActType = 3;
		MapContentArr[3202].NodeContentArr[2].Powerful = (int)34030.8f;
		MapContentArr[3202].NodeContentArr[2].SkillPower = 2575;
		//003_250_03_baar
		MapContentArr[3203].NodeContentArr[0].ActType = 3;
		// 44944.2f gives 44944, 43772.4f gives 43772 and 48567.6f gives 48567.
		MapContentArr[3203].NodeContentArr[0].Powerful = (int)44944.2f;
		MapContentArr[3203].NodeContentArr[0].SkillPower = 2184;
		MapContentArr[3203].NodeContentArr[1].ActType = 3;
		MapContentArr[3203].NodeContentArr[1].Powerful = (int)43772.4f;
		MapContentArr[3203].NodeContentArr[1].SkillPower = 2183;
		MapContentArr[3203].NodeContentArr[2].ActType = 3;
		MapContentArr[3203].NodeContentArr[2].Powerful = (int)48567.6f;
		MapContentArr[3203].NodeContentArr[2].SkillPower = 2846;
		//003_250_04_bbzz
		MapContentArr[3204].NodeContentArr[0].ActType = 3;
		// 31486.725f stores 31486. 41007.75f on slots 1 and 2 stores 41007 both times.
		MapContentArr[3204].NodeContentArr[0].Powerful = (int)31486.725f;
		MapContentArr[3204].NodeContentArr[0].SkillPower = 0;
		MapContentArr[3204].NodeContentArr[1].ActType = 3;
		MapContentArr[3204].NodeContentArr[1].Powerful = (int)41007.75f;
		MapContentArr[3204].NodeContentArr[1].SkillPower = 0;
		MapContentArr[3204].NodeContentArr[2].ActType = 3;
		MapContentArr[3204].NodeContentArr[2].Powerful = (int)41007.75f;
		MapContentArr[3204].NodeContentArr[2].SkillPower = 1301;
		//003_250_05_baaz
		MapContentArr[3205].NodeContentArr[0].ActType = 3;
		// 41445.75f gives 41445, 49822.5f gives 49822 and 36989.1f gives 36989. SkillPower on
		// slots 0 and 1 is 1139 and 1151.
		MapContentArr[3205].NodeContentArr[0].Powerful = (int)41445.75f;
		MapContentArr[3205].NodeContentArr[0].SkillPower = 1139;
		MapContentArr[3205].NodeContentArr[1].ActType = 3;
		MapContentArr[3205].NodeContentArr[1].Powerful = (int)49822.5f;
		MapContentArr[3205].NodeContentArr[1].SkillPower = 1151;
		MapContentArr[3205].NodeContentArr[2].ActType = 3;
		MapContentArr[3205].NodeContentArr[2].Powerful = (int)36989.1f;
		MapContentArr[3205].NodeContentArr[2].SkillPower = 2776;
		//003_250_06_bazzn
		MapContentArr[3206].NodeContentArr[0].ActType = 3;
		// 49083.375f stores 49083, 47906.25f stores 47906 and 52943.25f stores 52943.
		MapContentArr[3206].NodeContentArr[0].Powerful = (int)49083.375f;
		MapContentArr[3206].NodeContentArr[0].SkillPower = 2317;
		MapContentArr[3206].NodeContentArr[1].ActType = 3;
		MapContentArr[3206].NodeContentArr[1].Powerful = (int)47906.25f;
		MapContentArr[3206].NodeContentArr[1].SkillPower = 2329;
		MapContentArr[3206].NodeContentArr[2].ActType = 3;
		MapContentArr[3206].NodeContentArr[2].Powerful = (int)52943.25f;
		MapContentArr[3206].NodeContentArr[2].SkillPower = 3001;
		//004_300_01_tgraa
		MapContentArr[4001].NodeContentArr[0].ActType = 3;
		// ActType stays 3 for the 4000-range indices. 11865.6f gives 11865, 16204.8f gives 16204
		// and 17798.4f gives 17798.
		MapContentArr[4001].NodeContentArr[0].Powerful = (int)11865.6f;
		MapContentArr[4001].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4001].NodeContentArr[1].ActType = 3;
		MapContentArr[4001].NodeContentArr[1].Powerful = (int)16204.8f;
		MapContentArr[4001].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4001].NodeContentArr[2].ActType = 3;
		MapContentArr[4001].NodeContentArr[2].Powerful = (int)17798.4f;
		MapContentArr[4001].NodeContentArr[2].SkillPower = 1012;
		//004_300_02_grsax
		MapContentArr[4002].NodeContentArr[0].ActType = 3;
		// 18129.6f stores 18129, 24172.8f stores 24172 and 6043.2f stores 6043. SkillPower on
		// slots 0 and 1 is 936 and 766.
		MapContentArr[4002].NodeContentArr[0].Powerful = (int)18129.6f;
		MapContentArr[4002].NodeContentArr[0].SkillPower = 936;
		MapContentArr[4002].NodeContentArr[1].ActType = 3;
		MapContentArr[4002].NodeContentArr[1].Powerful = (int)24172.8f;
		MapContentArr[4002].NodeContentArr[1].SkillPower = 766;
		MapContentArr[4002].NodeContentArr[2].ActType = 3;
		MapContentArr[4002].NodeContentArr[2].Powerful = (int)6043.2f;
		MapContentArr[4002].NodeContentArr[2].SkillPower = 937;
		//004_300_03_zbazf
		MapContentArr[4003].NodeContentArr[0].ActType = 3;
		// 22963.2f becomes 22963 on slots 0 and 1. Slot 2 is the integer 23064.
		MapContentArr[4003].NodeContentArr[0].Powerful = (int)22963.2f;
		MapContentArr[4003].NodeContentArr[0].SkillPower = 1800;
		MapContentArr[4003].NodeContentArr[1].ActType = 3;
		MapContentArr[4003].NodeContentArr[1].Powerful = (int)22963.2f;
		MapContentArr[4003].NodeContentArr[1].SkillPower = 1800;
		MapContentArr[4003].NodeContentArr[2].ActType = 3;
		MapContentArr[4003].NodeContentArr[2].Powerful = 23064;
		MapContentArr[4003].NodeContentArr[2].SkillPower = 1805;
		//004_300_04_tzbl
		MapContentArr[4004].NodeContentArr[0].ActType = 3;
		// Slot 0 is the integer 12948. 17686.5f stores 17686, and slot 2 is 19422.
		MapContentArr[4004].NodeContentArr[0].Powerful = 12948;
		MapContentArr[4004].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4004].NodeContentArr[1].ActType = 3;
		MapContentArr[4004].NodeContentArr[1].Powerful = (int)17686.5f;
		MapContentArr[4004].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4004].NodeContentArr[2].ActType = 3;
		MapContentArr[4004].NodeContentArr[2].Powerful = 19422;
		MapContentArr[4004].NodeContentArr[2].SkillPower = 1082;
		//004_300_05_grsay
		MapContentArr[4005].NodeContentArr[0].ActType = 3;
		// 19758.375f gives 19758, 25462.125f gives 25462 and 6586.125f gives 6586.
		MapContentArr[4005].NodeContentArr[0].Powerful = (int)19758.375f;
		MapContentArr[4005].NodeContentArr[0].SkillPower = 947;
		MapContentArr[4005].NodeContentArr[1].ActType = 3;
		MapContentArr[4005].NodeContentArr[1].Powerful = (int)25462.125f;
		MapContentArr[4005].NodeContentArr[1].SkillPower = 944;
		MapContentArr[4005].NodeContentArr[2].ActType = 3;
		MapContentArr[4005].NodeContentArr[2].Powerful = (int)6586.125f;
		MapContentArr[4005].NodeContentArr[2].SkillPower = 997;
		//004_300_06_zbazfg
		MapContentArr[4006].NodeContentArr[0].ActType = 3;
		// Slots 0 and 1 are the integers 24102 and 23205. 26227.5f stores 26227. The next block
		// jumps to 4010, so indices 4007 to 4009 are not written.
		MapContentArr[4006].NodeContentArr[0].Powerful = 24102;
		MapContentArr[4006].NodeContentArr[0].SkillPower = 1922;
		MapContentArr[4006].NodeContentArr[1].ActType = 3;
		MapContentArr[4006].NodeContentArr[1].Powerful = 23205;
		MapContentArr[4006].NodeContentArr[1].SkillPower = 1918;
		MapContentArr[4006].NodeContentArr[2].ActType = 3;
		MapContentArr[4006].NodeContentArr[2].Powerful = (int)26227.5f;
		MapContentArr[4006].NodeContentArr[2].SkillPower = 2124;
		//004_300_10_tzbla
		MapContentArr[4010].NodeContentArr[0].ActType = 3;
		// 13147.2f stores 13147, 19720.8f stores 19720 and 24616.35f stores 24616. Slot 2's
		// SkillPower is 1890.
		MapContentArr[4010].NodeContentArr[0].Powerful = (int)13147.2f;
		MapContentArr[4010].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4010].NodeContentArr[1].ActType = 3;
		MapContentArr[4010].NodeContentArr[1].Powerful = (int)19720.8f;
		MapContentArr[4010].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4010].NodeContentArr[2].ActType = 3;
		MapContentArr[4010].NodeContentArr[2].Powerful = (int)24616.35f;
		MapContentArr[4010].NodeContentArr[2].SkillPower = 1890;
		//004_300_11_grazb
		MapContentArr[4011].NodeContentArr[0].ActType = 3;
		// 18270.45f gives 18270, 25853.85f gives 25853 and 6687.45f gives 6687. SkillPower on
		// slots 0 and 1 is 775 and 951.
		MapContentArr[4011].NodeContentArr[0].Powerful = (int)18270.45f;
		MapContentArr[4011].NodeContentArr[0].SkillPower = 775;
		MapContentArr[4011].NodeContentArr[1].ActType = 3;
		MapContentArr[4011].NodeContentArr[1].Powerful = (int)25853.85f;
		MapContentArr[4011].NodeContentArr[1].SkillPower = 951;
		MapContentArr[4011].NodeContentArr[2].ActType = 3;
		MapContentArr[4011].NodeContentArr[2].Powerful = (int)6687.45f;
		MapContentArr[4011].NodeContentArr[2].SkillPower = 1005;
		//004_300_12_zbazfk
		MapContentArr[4012].NodeContentArr[0].ActType = 3;
		// 26294.4f stores 26294 and 25383.6f stores 25383, with both slots sharing SkillPower
		// 2050. 28452.6f stores 28452.
		MapContentArr[4012].NodeContentArr[0].Powerful = (int)26294.4f;
		MapContentArr[4012].NodeContentArr[0].SkillPower = 2050;
		MapContentArr[4012].NodeContentArr[1].ActType = 3;
		MapContentArr[4012].NodeContentArr[1].Powerful = (int)25383.6f;
		MapContentArr[4012].NodeContentArr[1].SkillPower = 2050;
		MapContentArr[4012].NodeContentArr[2].ActType = 3;
		MapContentArr[4012].NodeContentArr[2].Powerful = (int)28452.6f;
		MapContentArr[4012].NodeContentArr[2].SkillPower = 2140;
		//004_300_13_tzbla
		MapContentArr[4013].NodeContentArr[0].ActType = 3;
		// 20713.05f gives 20713, 24843.6f gives 24843 and 25768.2f gives 25768.
		MapContentArr[4013].NodeContentArr[0].Powerful = (int)20713.05f;
		MapContentArr[4013].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4013].NodeContentArr[1].ActType = 3;
		MapContentArr[4013].NodeContentArr[1].Powerful = (int)24843.6f;
		MapContentArr[4013].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4013].NodeContentArr[2].ActType = 3;
		MapContentArr[4013].NodeContentArr[2].Powerful = (int)25768.2f;
		MapContentArr[4013].NodeContentArr[2].SkillPower = 1199;
		//004_300_14_proukatoo
		MapContentArr[4014].NodeContentArr[0].ActType = 3;
		// 27140.025f stores 27140, 34159.95f stores 34159 and 14039.85f stores 14039.
		MapContentArr[4014].NodeContentArr[0].Powerful = (int)27140.025f;
		MapContentArr[4014].NodeContentArr[0].SkillPower = 989;
		MapContentArr[4014].NodeContentArr[1].ActType = 3;
		MapContentArr[4014].NodeContentArr[1].Powerful = (int)34159.95f;
		MapContentArr[4014].NodeContentArr[1].SkillPower = 986;
		MapContentArr[4014].NodeContentArr[2].ActType = 3;
		MapContentArr[4014].NodeContentArr[2].Powerful = (int)14039.85f;
		MapContentArr[4014].NodeContentArr[2].SkillPower = 2026;
		//004_300_15_proutaaoo
		MapContentArr[4015].NodeContentArr[0].ActType = 3;
		// 32612.25f gives 32612, 31687.65f gives 31687 and 32722.8f gives 32722.
		MapContentArr[4015].NodeContentArr[0].Powerful = (int)32612.25f;
		MapContentArr[4015].NodeContentArr[0].SkillPower = 2006;
		MapContentArr[4015].NodeContentArr[1].ActType = 3;
		MapContentArr[4015].NodeContentArr[1].Powerful = (int)31687.65f;
		MapContentArr[4015].NodeContentArr[1].SkillPower = 2002;
		MapContentArr[4015].NodeContentArr[2].ActType = 3;
		MapContentArr[4015].NodeContentArr[2].Powerful = (int)32722.8f;
		MapContentArr[4015].NodeContentArr[2].SkillPower = 2363;
		//004_304_01_proutooo
		MapContentArr[4016].NodeContentArr[0].ActType = 3;
		// 21022.2f stores 21022, 25214.4f stores 25214 and 27091.2f stores 27091.
		MapContentArr[4016].NodeContentArr[0].Powerful = (int)21022.2f;
		MapContentArr[4016].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4016].NodeContentArr[1].ActType = 3;
		MapContentArr[4016].NodeContentArr[1].Powerful = (int)25214.4f;
		MapContentArr[4016].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4016].NodeContentArr[2].ActType = 3;
		MapContentArr[4016].NodeContentArr[2].Powerful = (int)27091.2f;
		MapContentArr[4016].NodeContentArr[2].SkillPower = 1139;
		//004_304_02_proutootoo
		MapContentArr[4017].NodeContentArr[0].ActType = 3;
		// 27545.1f gives 27545, 34669.8f gives 34669 and 14249.4f gives 14249.
		MapContentArr[4017].NodeContentArr[0].Powerful = (int)27545.1f;
		MapContentArr[4017].NodeContentArr[0].SkillPower = 997;
		MapContentArr[4017].NodeContentArr[1].ActType = 3;
		MapContentArr[4017].NodeContentArr[1].Powerful = (int)34669.8f;
		MapContentArr[4017].NodeContentArr[1].SkillPower = 993;
		MapContentArr[4017].NodeContentArr[2].ActType = 3;
		MapContentArr[4017].NodeContentArr[2].Powerful = (int)14249.4f;
		MapContentArr[4017].NodeContentArr[2].SkillPower = 2041;
		//004_304_03_proutaaootoo
		MapContentArr[4018].NodeContentArr[0].ActType = 3;
		// Slots 0 and 1 are the integers 33303 and 32334. Slot 2's 33384.6f stores 33384.
		MapContentArr[4018].NodeContentArr[0].Powerful = 33303;
		MapContentArr[4018].NodeContentArr[0].SkillPower = 2022;
		MapContentArr[4018].NodeContentArr[1].ActType = 3;
		MapContentArr[4018].NodeContentArr[1].Powerful = 32334;
		MapContentArr[4018].NodeContentArr[1].SkillPower = 2018;
		MapContentArr[4018].NodeContentArr[2].ActType = 3;
		MapContentArr[4018].NodeContentArr[2].Powerful = (int)33384.6f;
		MapContentArr[4018].NodeContentArr[2].SkillPower = 2233;
		//004_311_01_knightaako
		MapContentArr[4101].NodeContentArr[0].ActType = 3;
		// Index 4101 starts the next run. 22045.5f gives 22045, 26444.25f gives 26444 and
		// 28410.75f gives 28410.
		MapContentArr[4101].NodeContentArr[0].Powerful = (int)22045.5f;
		MapContentArr[4101].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4101].NodeContentArr[1].ActType = 3;
		MapContentArr[4101].NodeContentArr[1].Powerful = (int)26444.25f;
		MapContentArr[4101].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4101].NodeContentArr[2].ActType = 3;
		MapContentArr[4101].NodeContentArr[2].Powerful = (int)28410.75f;
		MapContentArr[4101].NodeContentArr[2].SkillPower = 1180;
		//004_311_02_knightaatoo
		MapContentArr[4102].NodeContentArr[0].ActType = 3;
		// 28871.324f stores 28871, 36338.85f stores 36338 and 14935.05f stores 14935.
		MapContentArr[4102].NodeContentArr[0].Powerful = (int)28871.324f;
		MapContentArr[4102].NodeContentArr[0].SkillPower = 1032;
		MapContentArr[4102].NodeContentArr[1].ActType = 3;
		MapContentArr[4102].NodeContentArr[1].Powerful = (int)36338.85f;
		MapContentArr[4102].NodeContentArr[1].SkillPower = 1028;
		MapContentArr[4102].NodeContentArr[2].ActType = 3;
		MapContentArr[4102].NodeContentArr[2].Powerful = (int)14935.05f;
		MapContentArr[4102].NodeContentArr[2].SkillPower = 2112;
		//004_311_03_knightaatatoo
		MapContentArr[4103].NodeContentArr[0].ActType = 3;
		// 34889.85f gives 34889, 33875.55f gives 33875 and 34703.55f gives 34703.
		MapContentArr[4103].NodeContentArr[0].Powerful = (int)34889.85f;
		MapContentArr[4103].NodeContentArr[0].SkillPower = 2092;
		MapContentArr[4103].NodeContentArr[1].ActType = 3;
		MapContentArr[4103].NodeContentArr[1].Powerful = (int)33875.55f;
		MapContentArr[4103].NodeContentArr[1].SkillPower = 2088;
		MapContentArr[4103].NodeContentArr[2].ActType = 3;
		MapContentArr[4103].NodeContentArr[2].Powerful = (int)34703.55f;
		MapContentArr[4103].NodeContentArr[2].SkillPower = 2310;
		//004_314_01_kk
		MapContentArr[4104].NodeContentArr[0].ActType = 3;
		// Slot 0 is the integer 27825. 34282.5f stores 34282 and 36277.5f stores 36277.
		MapContentArr[4104].NodeContentArr[0].Powerful = 27825;
		MapContentArr[4104].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4104].NodeContentArr[1].ActType = 3;
		MapContentArr[4104].NodeContentArr[1].Powerful = (int)34282.5f;
		MapContentArr[4104].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4104].NodeContentArr[2].ActType = 3;
		MapContentArr[4104].NodeContentArr[2].Powerful = (int)36277.5f;
		MapContentArr[4104].NodeContentArr[2].SkillPower = 1189;
		//004_314_02_kk
		MapContentArr[4105].NodeContentArr[0].ActType = 3;
		// 36865.5f gives 36865, 44441.25f gives 44441 and 22727.25f gives 22727.
		MapContentArr[4105].NodeContentArr[0].Powerful = (int)36865.5f;
		MapContentArr[4105].NodeContentArr[0].SkillPower = 1040;
		MapContentArr[4105].NodeContentArr[1].ActType = 3;
		MapContentArr[4105].NodeContentArr[1].Powerful = (int)44441.25f;
		MapContentArr[4105].NodeContentArr[1].SkillPower = 1036;
		MapContentArr[4105].NodeContentArr[2].ActType = 3;
		MapContentArr[4105].NodeContentArr[2].Powerful = (int)22727.25f;
		MapContentArr[4105].NodeContentArr[2].SkillPower = 2128;
		//004_314_03_kk
		MapContentArr[4106].NodeContentArr[0].ActType = 3;
		// All three values are integers (43092, 42063, 42903), so they are stored exactly as
		// written.
		MapContentArr[4106].NodeContentArr[0].Powerful = 43092;
		MapContentArr[4106].NodeContentArr[0].SkillPower = 2108;
		MapContentArr[4106].NodeContentArr[1].ActType = 3;
		MapContentArr[4106].NodeContentArr[1].Powerful = 42063;
		MapContentArr[4106].NodeContentArr[1].SkillPower = 2104;
		MapContentArr[4106].NodeContentArr[2].ActType = 3;
		MapContentArr[4106].NodeContentArr[2].Powerful = 42903;
		MapContentArr[4106].NodeContentArr[2].SkillPower = 2327;
		//004_314_04_kk
		MapContentArr[4107].NodeContentArr[0].ActType = 3;
		// 29138.4f stores 29138, 35901.15f stores 35901 and 37988.55f stores 37988.
		MapContentArr[4107].NodeContentArr[0].Powerful = (int)29138.4f;
		MapContentArr[4107].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4107].NodeContentArr[1].ActType = 3;
		MapContentArr[4107].NodeContentArr[1].Powerful = (int)35901.15f;
		MapContentArr[4107].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4107].NodeContentArr[2].ActType = 3;
		MapContentArr[4107].NodeContentArr[2].Powerful = (int)37988.55f;
		MapContentArr[4107].NodeContentArr[2].SkillPower = 1230;
		//004_314_05_kk
		MapContentArr[4108].NodeContentArr[0].ActType = 3;
		// 38462.477f gives 38462, 46391.4f gives 46391 and 24723.975f gives 24723.
		MapContentArr[4108].NodeContentArr[0].Powerful = (int)38462.477f;
		MapContentArr[4108].NodeContentArr[0].SkillPower = 1076;
		MapContentArr[4108].NodeContentArr[1].ActType = 3;
		MapContentArr[4108].NodeContentArr[1].Powerful = (int)46391.4f;
		MapContentArr[4108].NodeContentArr[1].SkillPower = 1072;
		MapContentArr[4108].NodeContentArr[2].ActType = 3;
		MapContentArr[4108].NodeContentArr[2].Powerful = (int)24723.975f;
		MapContentArr[4108].NodeContentArr[2].SkillPower = 2314;
		//004_314_06_kk
		MapContentArr[4109].NodeContentArr[0].ActType = 3;
		// 44900.4f stores 44900, 43824.75f stores 43824 and 45507.45f stores 45507.
		MapContentArr[4109].NodeContentArr[0].Powerful = (int)44900.4f;
		MapContentArr[4109].NodeContentArr[0].SkillPower = 2180;
		MapContentArr[4109].NodeContentArr[1].ActType = 3;
		MapContentArr[4109].NodeContentArr[1].Powerful = (int)43824.75f;
		MapContentArr[4109].NodeContentArr[1].SkillPower = 2176;
		MapContentArr[4109].NodeContentArr[2].ActType = 3;
		MapContentArr[4109].NodeContentArr[2].Powerful = (int)45507.45f;
		MapContentArr[4109].NodeContentArr[2].SkillPower = 2535;
		//004_314_07_kk
		MapContentArr[4110].NodeContentArr[0].ActType = 3;
		// 29548.8f gives 29548, 36406.8f gives 36406 and 38523.6f gives 38523.
		MapContentArr[4110].NodeContentArr[0].Powerful = (int)29548.8f;
		MapContentArr[4110].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4110].NodeContentArr[1].ActType = 3;
		MapContentArr[4110].NodeContentArr[1].Powerful = (int)36406.8f;
		MapContentArr[4110].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4110].NodeContentArr[2].ActType = 3;
		MapContentArr[4110].NodeContentArr[2].Powerful = (int)38523.6f;
		MapContentArr[4110].NodeContentArr[2].SkillPower = 1240;
		//004_314_08_kk
		MapContentArr[4111].NodeContentArr[0].ActType = 3;
		// 39128.4f stores 39128. Slot 1 is the integer 47169, and 25196.4f stores 25196.
		MapContentArr[4111].NodeContentArr[0].Powerful = (int)39128.4f;
		MapContentArr[4111].NodeContentArr[0].SkillPower = 1084;
		MapContentArr[4111].NodeContentArr[1].ActType = 3;
		MapContentArr[4111].NodeContentArr[1].Powerful = 47169;
		MapContentArr[4111].NodeContentArr[1].SkillPower = 1080;
		MapContentArr[4111].NodeContentArr[2].ActType = 3;
		MapContentArr[4111].NodeContentArr[2].Powerful = (int)25196.4f;
		MapContentArr[4111].NodeContentArr[2].SkillPower = 2346;
		//004_314_09_kk
		MapContentArr[4112].NodeContentArr[0].ActType = 3;
		// 45716.4f gives 45716 and 44625.6f gives 44625. Slot 2 is the integer 46332.
		MapContentArr[4112].NodeContentArr[0].Powerful = (int)45716.4f;
		MapContentArr[4112].NodeContentArr[0].SkillPower = 2196;
		MapContentArr[4112].NodeContentArr[1].ActType = 3;
		MapContentArr[4112].NodeContentArr[1].Powerful = (int)44625.6f;
		MapContentArr[4112].NodeContentArr[1].SkillPower = 2192;
		MapContentArr[4112].NodeContentArr[2].ActType = 3;
		MapContentArr[4112].NodeContentArr[2].Powerful = 46332;
		MapContentArr[4112].NodeContentArr[2].SkillPower = 2553;
		//004_314_10_kk
		MapContentArr[4113].NodeContentArr[0].ActType = 3;
		// 30054.3f stores 30054, 37030.05f stores 37030 and 39181.35f stores 39181.
		MapContentArr[4113].NodeContentArr[0].Powerful = (int)30054.3f;
		MapContentArr[4113].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4113].NodeContentArr[1].ActType = 3;
		MapContentArr[4113].NodeContentArr[1].Powerful = (int)37030.05f;
		MapContentArr[4113].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4113].NodeContentArr[2].ActType = 3;
		MapContentArr[4113].NodeContentArr[2].Powerful = (int)39181.35f;
		MapContentArr[4113].NodeContentArr[2].SkillPower = 1263;
		//004_314_11_kk
		MapContentArr[4114].NodeContentArr[0].ActType = 3;
		// 39671.25f gives 39671, 47829.15f gives 47829 and 33787.125f gives 33787.
		MapContentArr[4114].NodeContentArr[0].Powerful = (int)39671.25f;
		MapContentArr[4114].NodeContentArr[0].SkillPower = 1104;
		MapContentArr[4114].NodeContentArr[1].ActType = 3;
		MapContentArr[4114].NodeContentArr[1].Powerful = (int)47829.15f;
		MapContentArr[4114].NodeContentArr[1].SkillPower = 1100;
		MapContentArr[4114].NodeContentArr[2].ActType = 3;
		MapContentArr[4114].NodeContentArr[2].Powerful = (int)33787.125f;
		MapContentArr[4114].NodeContentArr[2].SkillPower = 2560;
		//004_314_12_kk
		MapContentArr[4115].NodeContentArr[0].ActType = 3;
		// 46103.85f stores 46103, 45102.75f stores 45102 and 47680.05f stores 47680. Index 4115
		// ends this run.
		MapContentArr[4115].NodeContentArr[0].Powerful = (int)46103.85f;
		MapContentArr[4115].NodeContentArr[0].SkillPower = 2236;
		MapContentArr[4115].NodeContentArr[1].ActType = 3;
		MapContentArr[4115].NodeContentArr[1].Powerful = (int)45102.75f;
		MapContentArr[4115].NodeContentArr[1].SkillPower = 2232;
		MapContentArr[4115].NodeContentArr[2].ActType = 3;
		MapContentArr[4115].NodeContentArr[2].Powerful = (int)47680.05f;
		MapContentArr[4115].NodeContentArr[2].SkillPower = 2772;
		//004_314_13_groumamadoo
		MapContentArr[4201].NodeContentArr[0].ActType = 3;
		// Index 4201 starts the last three-slot run. 30661.2f gives 30661. 37551.6f gives 37551,
		// the same literal as map 205's first two slots. 39733.2f gives 39733.
		MapContentArr[4201].NodeContentArr[0].Powerful = (int)30661.2f;
		MapContentArr[4201].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4201].NodeContentArr[1].ActType = 3;
		MapContentArr[4201].NodeContentArr[1].Powerful = (int)37551.6f;
		MapContentArr[4201].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4201].NodeContentArr[2].ActType = 3;
		MapContentArr[4201].NodeContentArr[2].Powerful = (int)39733.2f;
		MapContentArr[4201].NodeContentArr[2].SkillPower = 1272;
		//004_314_14_groumamam
		MapContentArr[4202].NodeContentArr[0].ActType = 3;
		// Plain integers throughout: 40338, 48627 and 34263.
		MapContentArr[4202].NodeContentArr[0].Powerful = 40338;
		MapContentArr[4202].NodeContentArr[0].SkillPower = 1112;
		MapContentArr[4202].NodeContentArr[1].ActType = 3;
		MapContentArr[4202].NodeContentArr[1].Powerful = 48627;
		MapContentArr[4202].NodeContentArr[1].SkillPower = 1108;
		MapContentArr[4202].NodeContentArr[2].ActType = 3;
		MapContentArr[4202].NodeContentArr[2].Powerful = 34263;
		MapContentArr[4202].NodeContentArr[2].SkillPower = 2579;
		//004_314_15_groumamam
		MapContentArr[4203].NodeContentArr[0].ActType = 3;
		// 47109.6f stores 47109. 45986.4f stores 45986, the same literal as map 1206's slot 2, and
		// slot 2 is the integer 48600.
		MapContentArr[4203].NodeContentArr[0].Powerful = (int)47109.6f;
		MapContentArr[4203].NodeContentArr[0].SkillPower = 2252;
		MapContentArr[4203].NodeContentArr[1].ActType = 3;
		MapContentArr[4203].NodeContentArr[1].Powerful = (int)45986.4f;
		MapContentArr[4203].NodeContentArr[1].SkillPower = 2248;
		MapContentArr[4203].NodeContentArr[2].ActType = 3;
		MapContentArr[4203].NodeContentArr[2].Powerful = 48600;
		MapContentArr[4203].NodeContentArr[2].SkillPower = 2793;
		//004_314_16_groumamadp
		MapContentArr[4204].NodeContentArr[0].ActType = 3;
		// 35138.55f gives 35138, 43296.3f gives 43296 and 45803.85f gives 45803.
		MapContentArr[4204].NodeContentArr[0].Powerful = (int)35138.55f;
		MapContentArr[4204].NodeContentArr[0].SkillPower = 0;
		MapContentArr[4204].NodeContentArr[1].ActType = 3;
		MapContentArr[4204].NodeContentArr[1].Powerful = (int)43296.3f;
		MapContentArr[4204].NodeContentArr[1].SkillPower = 0;
		MapContentArr[4204].NodeContentArr[2].ActType = 3;
		MapContentArr[4204].NodeContentArr[2].Powerful = (int)45803.85f;
		MapContentArr[4204].NodeContentArr[2].SkillPower = 1429;
		//004_324_01_knight

		MapContentArr[4205].NodeContentArr[0].ActType = 3;
		// 46417.05f stores 46417 and 55954.5f stores 55954, the largest Powerful among the
		// three-slot maps. Slot 2 is the integer 39420.
		MapContentArr[4205].NodeContentArr[0].Powerful = (int)46417.05f;
		MapContentArr[4205].NodeContentArr[0].SkillPower = 1248;
		MapContentArr[4205].NodeContentArr[1].ActType = 3;
		MapContentArr[4205].NodeContentArr[1].Powerful = (int)55954.5f;
		MapContentArr[4205].NodeContentArr[1].SkillPower = 1244;
		MapContentArr[4205].NodeContentArr[2].ActType = 3;
		MapContentArr[4205].NodeContentArr[2].Powerful = 39420;
		MapContentArr[4205].NodeContentArr[2].SkillPower = 2882;

		// Kin 04 15 Kamadoo
		MapContentArr[4206].NodeContentArr[0].ActType = 3;
		// 54120.375f gives 54120, 52833.75f gives 52833 and 54645.977f gives 54645. This is the
		// last three-slot entry before the five-slot block.
		MapContentArr[4206].NodeContentArr[0].Powerful = (int)54120.375f;
		MapContentArr[4206].NodeContentArr[0].SkillPower = 2524;
		MapContentArr[4206].NodeContentArr[1].ActType = 3;
		MapContentArr[4206].NodeContentArr[1].Powerful = (int)52833.75f;
		MapContentArr[4206].NodeContentArr[1].SkillPower = 2520;
		MapContentArr[4206].NodeContentArr[2].ActType = 3;
		MapContentArr[4206].NodeContentArr[2].Powerful = (int)54645.977f;
		MapContentArr[4206].NodeContentArr[2].SkillPower = 3117;

		//005_150
		//Boss 01 옹고룡
		MapContentArr[5001].NodeContentArr[0].ActType = 3;
		// From here each entry fills node slots 0 to 4, so NodeContentArr at these indices must
		// have at least five elements or the slot 3 line throws. 4305.375f is written to slots 0
		// to 3 and truncates to 4305 each time; slot 4 gets the integer 5874.
		MapContentArr[5001].NodeContentArr[0].Powerful = (int)4305.375f;
		MapContentArr[5001].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5001].NodeContentArr[1].ActType = 3;
		MapContentArr[5001].NodeContentArr[1].Powerful = (int)4305.375f;
		MapContentArr[5001].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5001].NodeContentArr[2].ActType = 3;
		MapContentArr[5001].NodeContentArr[2].Powerful = (int)4305.375f;
		// In this map and in maps 5011 to 5241, slots 2 and 4 are the only ones with a nonzero
		// SkillPower; slots 0, 1 and 3 get 0.
		MapContentArr[5001].NodeContentArr[2].SkillPower = 414;
		MapContentArr[5001].NodeContentArr[3].ActType = 3;
		MapContentArr[5001].NodeContentArr[3].Powerful = (int)4305.375f;
		MapContentArr[5001].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5001].NodeContentArr[4].ActType = 3;
		MapContentArr[5001].NodeContentArr[4].Powerful = 5874;
		MapContentArr[5001].NodeContentArr[4].SkillPower = 875;

		// Boss 11 Fire dragon
		MapContentArr[5011].NodeContentArr[0].ActType = 3;
		// 4742.1f is written to slots 0 to 3 and stores 4742 in each. Slot 4's 6466.5f stores
		// 6466.
		MapContentArr[5011].NodeContentArr[0].Powerful = (int)4742.1f;
		MapContentArr[5011].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5011].NodeContentArr[1].ActType = 3;
		MapContentArr[5011].NodeContentArr[1].Powerful = (int)4742.1f;
		MapContentArr[5011].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5011].NodeContentArr[2].ActType = 3;
		MapContentArr[5011].NodeContentArr[2].Powerful = (int)4742.1f;
		MapContentArr[5011].NodeContentArr[2].SkillPower = 438;
		MapContentArr[5011].NodeContentArr[3].ActType = 3;
		MapContentArr[5011].NodeContentArr[3].Powerful = (int)4742.1f;
		MapContentArr[5011].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5011].NodeContentArr[4].ActType = 3;
		MapContentArr[5011].NodeContentArr[4].Powerful = (int)6466.5f;
		MapContentArr[5011].NodeContentArr[4].SkillPower = 884;

		// Boss 21 Ice dragon
		MapContentArr[5021].NodeContentArr[0].ActType = 3;
		// 5194.125f stores 5194 on slots 0 to 3, and slot 4's 7414.05f stores 7414. SkillPower is
		// 462 on slot 2 and 1042 on slot 4.
		MapContentArr[5021].NodeContentArr[0].Powerful = (int)5194.125f;
		MapContentArr[5021].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5021].NodeContentArr[1].ActType = 3;
		MapContentArr[5021].NodeContentArr[1].Powerful = (int)5194.125f;
		MapContentArr[5021].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5021].NodeContentArr[2].ActType = 3;
		MapContentArr[5021].NodeContentArr[2].Powerful = (int)5194.125f;
		MapContentArr[5021].NodeContentArr[2].SkillPower = 462;
		MapContentArr[5021].NodeContentArr[3].ActType = 3;
		MapContentArr[5021].NodeContentArr[3].Powerful = (int)5194.125f;
		MapContentArr[5021].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5021].NodeContentArr[4].ActType = 3;
		MapContentArr[5021].NodeContentArr[4].Powerful = (int)7414.05f;
		MapContentArr[5021].NodeContentArr[4].SkillPower = 1042;

		// Boss 31 Steamship at Grandyear
		MapContentArr[5031].NodeContentArr[0].ActType = 3;
		// Plain integers: 5661 on slots 0, 1 and 3, but 6372 on slot 2. Slot 4 gets 7712.
		MapContentArr[5031].NodeContentArr[0].Powerful = 5661;
		MapContentArr[5031].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5031].NodeContentArr[1].ActType = 3;
		MapContentArr[5031].NodeContentArr[1].Powerful = 5661;
		MapContentArr[5031].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5031].NodeContentArr[2].ActType = 3;
		MapContentArr[5031].NodeContentArr[2].Powerful = 6372;
		MapContentArr[5031].NodeContentArr[2].SkillPower = 593;
		MapContentArr[5031].NodeContentArr[3].ActType = 3;
		MapContentArr[5031].NodeContentArr[3].Powerful = 5661;
		MapContentArr[5031].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5031].NodeContentArr[4].ActType = 3;
		MapContentArr[5031].NodeContentArr[4].Powerful = 7712;
		MapContentArr[5031].NodeContentArr[4].SkillPower = 952;

		// Boss 41 Tree
		MapContentArr[5041].NodeContentArr[0].ActType = 3;
		// 43234 is written to slots 0 to 3, and slot 4 gets 52582. This is the largest set of
		// Powerful values among maps 5001 to 5041.
		MapContentArr[5041].NodeContentArr[0].Powerful = 43234;
		MapContentArr[5041].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5041].NodeContentArr[1].ActType = 3;
		MapContentArr[5041].NodeContentArr[1].Powerful = 43234;
		MapContentArr[5041].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5041].NodeContentArr[2].ActType = 3;
		MapContentArr[5041].NodeContentArr[2].Powerful = 43234;
		MapContentArr[5041].NodeContentArr[2].SkillPower = 1289;
		MapContentArr[5041].NodeContentArr[3].ActType = 3;
		MapContentArr[5041].NodeContentArr[3].Powerful = 43234;
		MapContentArr[5041].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5041].NodeContentArr[4].ActType = 3;
		MapContentArr[5041].NodeContentArr[4].Powerful = 52582;
		MapContentArr[5041].NodeContentArr[4].SkillPower = 2596;

		//Boss 201 Crimearp
		MapContentArr[5201].NodeContentArr[0].ActType = 3;
		// 5964 on slots 0 to 3 and 8121 on slot 4. SkillPower is 497 on slot 2 and 1004 on slot 4.
		MapContentArr[5201].NodeContentArr[0].Powerful = 5964;
		MapContentArr[5201].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5201].NodeContentArr[1].ActType = 3;
		MapContentArr[5201].NodeContentArr[1].Powerful = 5964;
		MapContentArr[5201].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5201].NodeContentArr[2].ActType = 3;
		MapContentArr[5201].NodeContentArr[2].Powerful = 5964;
		MapContentArr[5201].NodeContentArr[2].SkillPower = 497;
		MapContentArr[5201].NodeContentArr[3].ActType = 3;
		MapContentArr[5201].NodeContentArr[3].Powerful = 5964;
		MapContentArr[5201].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5201].NodeContentArr[4].ActType = 3;
		MapContentArr[5201].NodeContentArr[4].Powerful = 8121;
		MapContentArr[5201].NodeContentArr[4].SkillPower = 1004;
		//Boss 211 Crimearp
		MapContentArr[5211].NodeContentArr[0].ActType = 3;
		// 6592 on slots 0 to 3 and 8970 on slot 4, with SkillPower 528 and 1139 on slots 2 and 4.
		MapContentArr[5211].NodeContentArr[0].Powerful = 6592;
		MapContentArr[5211].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5211].NodeContentArr[1].ActType = 3;
		MapContentArr[5211].NodeContentArr[1].Powerful = 6592;
		MapContentArr[5211].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5211].NodeContentArr[2].ActType = 3;
		MapContentArr[5211].NodeContentArr[2].Powerful = 6592;
		MapContentArr[5211].NodeContentArr[2].SkillPower = 528;
		MapContentArr[5211].NodeContentArr[3].ActType = 3;
		MapContentArr[5211].NodeContentArr[3].Powerful = 6592;
		MapContentArr[5211].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5211].NodeContentArr[4].ActType = 3;
		MapContentArr[5211].NodeContentArr[4].Powerful = 8970;
		MapContentArr[5211].NodeContentArr[4].SkillPower = 1139;
		//Boss 221 Crimearp
		MapContentArr[5221].NodeContentArr[0].ActType = 3;
		// Unlike the previous maps, slots 0 to 3 vary here: 10807, 11250, 10365 and 11250. Slot 4
		// gets 13892.
		MapContentArr[5221].NodeContentArr[0].Powerful = 10807;
		MapContentArr[5221].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5221].NodeContentArr[1].ActType = 3;
		MapContentArr[5221].NodeContentArr[1].Powerful = 11250;
		MapContentArr[5221].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5221].NodeContentArr[2].ActType = 3;
		MapContentArr[5221].NodeContentArr[2].Powerful = 10365;
		MapContentArr[5221].NodeContentArr[2].SkillPower = 555;
		MapContentArr[5221].NodeContentArr[3].ActType = 3;
		MapContentArr[5221].NodeContentArr[3].Powerful = 11250;
		MapContentArr[5221].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5221].NodeContentArr[4].ActType = 3;
		MapContentArr[5221].NodeContentArr[4].Powerful = 13892;
		MapContentArr[5221].NodeContentArr[4].SkillPower = 1186;
		//Boss 231 Crimearp
		MapContentArr[5231].NodeContentArr[0].ActType = 3;
		// Slots 0 to 3 get 11612, 12087, 11138 and 12087, the same layout as map 5221. Slot 4 gets
		// 14921.
		MapContentArr[5231].NodeContentArr[0].Powerful = 11612;
		MapContentArr[5231].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5231].NodeContentArr[1].ActType = 3;
		MapContentArr[5231].NodeContentArr[1].Powerful = 12087;
		MapContentArr[5231].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5231].NodeContentArr[2].ActType = 3;
		MapContentArr[5231].NodeContentArr[2].Powerful = 11138;
		MapContentArr[5231].NodeContentArr[2].SkillPower = 582;
		MapContentArr[5231].NodeContentArr[3].ActType = 3;
		MapContentArr[5231].NodeContentArr[3].Powerful = 12087;
		MapContentArr[5231].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5231].NodeContentArr[4].ActType = 3;
		MapContentArr[5231].NodeContentArr[4].Powerful = 14921;
		MapContentArr[5231].NodeContentArr[4].SkillPower = 1244;
		//Boss 241 Crimearp
		MapContentArr[5241].NodeContentArr[0].ActType = 3;
		// 45759 on slots 0 to 3 and 55643 on slot 4. SkillPower is 1669 on slot 2 and 3076 on slot
		// 4.
		MapContentArr[5241].NodeContentArr[0].Powerful = 45759;
		MapContentArr[5241].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5241].NodeContentArr[1].ActType = 3;
		MapContentArr[5241].NodeContentArr[1].Powerful = 45759;
		MapContentArr[5241].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5241].NodeContentArr[2].ActType = 3;
		MapContentArr[5241].NodeContentArr[2].Powerful = 45759;
		MapContentArr[5241].NodeContentArr[2].SkillPower = 1669;
		MapContentArr[5241].NodeContentArr[3].ActType = 3;
		MapContentArr[5241].NodeContentArr[3].Powerful = 45759;
		MapContentArr[5241].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5241].NodeContentArr[4].ActType = 3;
		MapContentArr[5241].NodeContentArr[4].Powerful = 55643;
		MapContentArr[5241].NodeContentArr[4].SkillPower = 3076;

		// Boss 302 Fascinator
		MapContentArr[5401].NodeContentArr[0].ActType = 3;
		// In maps 5401 to 5621 every slot, slot 2 and slot 4 included, gets SkillPower 0. Powerful
		// here is 2663, 3159, 2663, 2714 and 3219.
		MapContentArr[5401].NodeContentArr[0].Powerful = 2663;
		MapContentArr[5401].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5401].NodeContentArr[1].ActType = 3;
		MapContentArr[5401].NodeContentArr[1].Powerful = 3159;
		MapContentArr[5401].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5401].NodeContentArr[2].ActType = 3;
		MapContentArr[5401].NodeContentArr[2].Powerful = 2663;
		MapContentArr[5401].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5401].NodeContentArr[3].ActType = 3;
		MapContentArr[5401].NodeContentArr[3].Powerful = 2714;
		MapContentArr[5401].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5401].NodeContentArr[4].ActType = 3;
		MapContentArr[5401].NodeContentArr[4].Powerful = 3219;
		MapContentArr[5401].NodeContentArr[4].SkillPower = 0;
		// Boss 312 Fascinator
		MapContentArr[5411].NodeContentArr[0].ActType = 3;
		// 3378 on slots 0 and 1, 3442 on slots 2 and 3, and 3981 on slot 4. All SkillPower values
		// are 0.
		MapContentArr[5411].NodeContentArr[0].Powerful = 3378;
		MapContentArr[5411].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5411].NodeContentArr[1].ActType = 3;
		MapContentArr[5411].NodeContentArr[1].Powerful = 3378;
		MapContentArr[5411].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5411].NodeContentArr[2].ActType = 3;
		MapContentArr[5411].NodeContentArr[2].Powerful = 3442;
		MapContentArr[5411].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5411].NodeContentArr[3].ActType = 3;
		MapContentArr[5411].NodeContentArr[3].Powerful = 3442;
		MapContentArr[5411].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5411].NodeContentArr[4].ActType = 3;
		MapContentArr[5411].NodeContentArr[4].Powerful = 3981;
		MapContentArr[5411].NodeContentArr[4].SkillPower = 0;
		// Boss 322 Fascinator
		MapContentArr[5421].NodeContentArr[0].ActType = 3;
		// Slots 0 and 3 get 3604, slots 1 and 2 get 3041, and slot 4 gets 3671. SkillPower stays
		// 0.
		MapContentArr[5421].NodeContentArr[0].Powerful = 3604;
		MapContentArr[5421].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5421].NodeContentArr[1].ActType = 3;
		MapContentArr[5421].NodeContentArr[1].Powerful = 3041;
		MapContentArr[5421].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5421].NodeContentArr[2].ActType = 3;
		MapContentArr[5421].NodeContentArr[2].Powerful = 3041;
		MapContentArr[5421].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5421].NodeContentArr[3].ActType = 3;
		MapContentArr[5421].NodeContentArr[3].Powerful = 3604;
		MapContentArr[5421].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5421].NodeContentArr[4].ActType = 3;
		MapContentArr[5421].NodeContentArr[4].Powerful = 3671;
		MapContentArr[5421].NodeContentArr[4].SkillPower = 0;
		// Boss 332 Fascinator
		MapContentArr[5431].NodeContentArr[0].ActType = 3;
		// 3836 on slots 0 to 3 and 3906 on slot 4, with no skill values.
		MapContentArr[5431].NodeContentArr[0].Powerful = 3836;
		MapContentArr[5431].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5431].NodeContentArr[1].ActType = 3;
		MapContentArr[5431].NodeContentArr[1].Powerful = 3836;
		MapContentArr[5431].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5431].NodeContentArr[2].ActType = 3;
		MapContentArr[5431].NodeContentArr[2].Powerful = 3836;
		MapContentArr[5431].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5431].NodeContentArr[3].ActType = 3;
		MapContentArr[5431].NodeContentArr[3].Powerful = 3836;
		MapContentArr[5431].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5431].NodeContentArr[4].ActType = 3;
		MapContentArr[5431].NodeContentArr[4].Powerful = 3906;
		MapContentArr[5431].NodeContentArr[4].SkillPower = 0;
		// Boss 342 Fascinator
		MapContentArr[5441].NodeContentArr[0].ActType = 3;
		// 10322 on slots 0 to 2, 10458 on slot 3 and 10724 on slot 4. Every SkillPower is 0.
		MapContentArr[5441].NodeContentArr[0].Powerful = 10322;
		MapContentArr[5441].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5441].NodeContentArr[1].ActType = 3;
		MapContentArr[5441].NodeContentArr[1].Powerful = 10322;
		MapContentArr[5441].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5441].NodeContentArr[2].ActType = 3;
		MapContentArr[5441].NodeContentArr[2].Powerful = 10322;
		MapContentArr[5441].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5441].NodeContentArr[3].ActType = 3;
		MapContentArr[5441].NodeContentArr[3].Powerful = 10458;
		MapContentArr[5441].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5441].NodeContentArr[4].ActType = 3;
		MapContentArr[5441].NodeContentArr[4].Powerful = 10724;
		MapContentArr[5441].NodeContentArr[4].SkillPower = 0;
		// Boss 502 Krono of GoldBringer
		MapContentArr[5601].NodeContentArr[0].ActType = 3;
		// 5948 on slots 0 to 2, then 6142 and 6610. Map 5611 shifts 6142 to slot 4, and map 5621
		// starts from 6610.
		MapContentArr[5601].NodeContentArr[0].Powerful = 5948;
		MapContentArr[5601].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5601].NodeContentArr[1].ActType = 3;
		MapContentArr[5601].NodeContentArr[1].Powerful = 5948;
		MapContentArr[5601].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5601].NodeContentArr[2].ActType = 3;
		MapContentArr[5601].NodeContentArr[2].Powerful = 5948;
		MapContentArr[5601].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5601].NodeContentArr[3].ActType = 3;
		MapContentArr[5601].NodeContentArr[3].Powerful = 6142;
		MapContentArr[5601].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5601].NodeContentArr[4].ActType = 3;
		MapContentArr[5601].NodeContentArr[4].Powerful = 6610;
		MapContentArr[5601].NodeContentArr[4].SkillPower = 0;
		// Boss 512 Krono of GoldBringer
		MapContentArr[5611].NodeContentArr[0].ActType = 3;
		// 5948 on slots 0 to 3 and 6142 on slot 4. All SkillPower values remain 0.
		MapContentArr[5611].NodeContentArr[0].Powerful = 5948;
		MapContentArr[5611].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5611].NodeContentArr[1].ActType = 3;
		MapContentArr[5611].NodeContentArr[1].Powerful = 5948;
		MapContentArr[5611].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5611].NodeContentArr[2].ActType = 3;
		MapContentArr[5611].NodeContentArr[2].Powerful = 5948;
		MapContentArr[5611].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5611].NodeContentArr[3].ActType = 3;
		MapContentArr[5611].NodeContentArr[3].Powerful = 5948;
		MapContentArr[5611].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5611].NodeContentArr[4].ActType = 3;
		MapContentArr[5611].NodeContentArr[4].Powerful = 6142;
		MapContentArr[5611].NodeContentArr[4].SkillPower = 0;
		// Boss 522 Krono of GoldBringer
		MapContentArr[5621].NodeContentArr[0].ActType = 3;
		// 6610 on slots 0 to 3 and 6813 on slot 4. This is the last map whose five SkillPower
		// values are all 0.
		MapContentArr[5621].NodeContentArr[0].Powerful = 6610;
		MapContentArr[5621].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5621].NodeContentArr[1].ActType = 3;
		MapContentArr[5621].NodeContentArr[1].Powerful = 6610;
		MapContentArr[5621].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5621].NodeContentArr[2].ActType = 3;
		MapContentArr[5621].NodeContentArr[2].Powerful = 6610;
		MapContentArr[5621].NodeContentArr[2].SkillPower = 0;
		MapContentArr[5621].NodeContentArr[3].ActType = 3;
		MapContentArr[5621].NodeContentArr[3].Powerful = 6610;
		MapContentArr[5621].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5621].NodeContentArr[4].ActType = 3;
		MapContentArr[5621].NodeContentArr[4].Powerful = 6813;
		MapContentArr[5621].NodeContentArr[4].SkillPower = 0;
		// Boss 532 Krono of GoldBringer
		MapContentArr[5631].NodeContentArr[0].ActType = 3;
		// Nonzero SkillPower returns on slots 2 and 4 (955 and 1867). 17640 fills slots 0 to 3,
		// and slot 4 gets 22443.
		MapContentArr[5631].NodeContentArr[0].Powerful = 17640;
		MapContentArr[5631].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5631].NodeContentArr[1].ActType = 3;
		MapContentArr[5631].NodeContentArr[1].Powerful = 17640;
		MapContentArr[5631].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5631].NodeContentArr[2].ActType = 3;
		MapContentArr[5631].NodeContentArr[2].Powerful = 17640;
		MapContentArr[5631].NodeContentArr[2].SkillPower = 955;
		MapContentArr[5631].NodeContentArr[3].ActType = 3;
		MapContentArr[5631].NodeContentArr[3].Powerful = 17640;
		MapContentArr[5631].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5631].NodeContentArr[4].ActType = 3;
		MapContentArr[5631].NodeContentArr[4].Powerful = 22443;
		MapContentArr[5631].NodeContentArr[4].SkillPower = 1867;
		// Boss 542 Congories
		MapContentArr[5641].NodeContentArr[0].ActType = 3;
		// 18639 on slots 0 to 3 and 23707 on slot 4. Slot 4's SkillPower, 1845, is lower than map
		// 5631's 1867.
		MapContentArr[5641].NodeContentArr[0].Powerful = 18639;
		MapContentArr[5641].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5641].NodeContentArr[1].ActType = 3;
		MapContentArr[5641].NodeContentArr[1].Powerful = 18639;
		MapContentArr[5641].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5641].NodeContentArr[2].ActType = 3;
		MapContentArr[5641].NodeContentArr[2].Powerful = 18639;
		MapContentArr[5641].NodeContentArr[2].SkillPower = 993;
		MapContentArr[5641].NodeContentArr[3].ActType = 3;
		MapContentArr[5641].NodeContentArr[3].Powerful = 18639;
		MapContentArr[5641].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5641].NodeContentArr[4].ActType = 3;
		MapContentArr[5641].NodeContentArr[4].Powerful = 23707;
		MapContentArr[5641].NodeContentArr[4].SkillPower = 1845;
		// Boss 802 Arch-Fascinator Walken
		MapContentArr[5801].NodeContentArr[0].ActType = 3;
		// 18900 on slots 0 to 2, 19662 on slot 3 and 25001 on slot 4. SkillPower is 967 and 1913
		// on slots 2 and 4.
		MapContentArr[5801].NodeContentArr[0].Powerful = 18900;
		MapContentArr[5801].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5801].NodeContentArr[1].ActType = 3;
		MapContentArr[5801].NodeContentArr[1].Powerful = 18900;
		MapContentArr[5801].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5801].NodeContentArr[2].ActType = 3;
		MapContentArr[5801].NodeContentArr[2].Powerful = 18900;
		MapContentArr[5801].NodeContentArr[2].SkillPower = 967;
		MapContentArr[5801].NodeContentArr[3].ActType = 3;
		MapContentArr[5801].NodeContentArr[3].Powerful = 19662;
		MapContentArr[5801].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5801].NodeContentArr[4].ActType = 3;
		MapContentArr[5801].NodeContentArr[4].Powerful = 25001;
		MapContentArr[5801].NodeContentArr[4].SkillPower = 1913;
		// Boss 812 Arch-Fascinator Walken
		MapContentArr[5811].NodeContentArr[0].ActType = 3;
		// Slot 0 gets 19908, slots 1 and 2 get 19107, slot 3 gets 20709 and slot 4 gets 26325.
		MapContentArr[5811].NodeContentArr[0].Powerful = 19908;
		MapContentArr[5811].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5811].NodeContentArr[1].ActType = 3;
		MapContentArr[5811].NodeContentArr[1].Powerful = 19107;
		MapContentArr[5811].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5811].NodeContentArr[2].ActType = 3;
		MapContentArr[5811].NodeContentArr[2].Powerful = 19107;
		MapContentArr[5811].NodeContentArr[2].SkillPower = 1002;
		MapContentArr[5811].NodeContentArr[3].ActType = 3;
		MapContentArr[5811].NodeContentArr[3].Powerful = 20709;
		MapContentArr[5811].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5811].NodeContentArr[4].ActType = 3;
		MapContentArr[5811].NodeContentArr[4].Powerful = 26325;
		MapContentArr[5811].NodeContentArr[4].SkillPower = 1983;
		// Boss 822 Arch-Fascinator Walken
		MapContentArr[5821].NodeContentArr[0].ActType = 3;
		// 21420 on slots 0 to 3 and 27221 on slot 4. SkillPower is 957 on slot 2 and 1930 on slot
		// 4.
		MapContentArr[5821].NodeContentArr[0].Powerful = 21420;
		MapContentArr[5821].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5821].NodeContentArr[1].ActType = 3;
		MapContentArr[5821].NodeContentArr[1].Powerful = 21420;
		MapContentArr[5821].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5821].NodeContentArr[2].ActType = 3;
		MapContentArr[5821].NodeContentArr[2].Powerful = 21420;
		MapContentArr[5821].NodeContentArr[2].SkillPower = 957;
		MapContentArr[5821].NodeContentArr[3].ActType = 3;
		MapContentArr[5821].NodeContentArr[3].Powerful = 21420;
		MapContentArr[5821].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5821].NodeContentArr[4].ActType = 3;
		MapContentArr[5821].NodeContentArr[4].Powerful = 27221;
		MapContentArr[5821].NodeContentArr[4].SkillPower = 1930;
		// Boss 832 Arch-Fascinator Walken
		MapContentArr[5831].NodeContentArr[0].ActType = 3;
		// 22509 on slots 0 to 2. Slot 3 jumps to 28136, close to slot 4's 28597.
		MapContentArr[5831].NodeContentArr[0].Powerful = 22509;
		MapContentArr[5831].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5831].NodeContentArr[1].ActType = 3;
		MapContentArr[5831].NodeContentArr[1].Powerful = 22509;
		MapContentArr[5831].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5831].NodeContentArr[2].ActType = 3;
		MapContentArr[5831].NodeContentArr[2].Powerful = 22509;
		MapContentArr[5831].NodeContentArr[2].SkillPower = 990;
		MapContentArr[5831].NodeContentArr[3].ActType = 3;
		MapContentArr[5831].NodeContentArr[3].Powerful = 28136;
		MapContentArr[5831].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5831].NodeContentArr[4].ActType = 3;
		MapContentArr[5831].NodeContentArr[4].Powerful = 28597;
		MapContentArr[5831].NodeContentArr[4].SkillPower = 1998;
		// Boss 842 Arch-Fascinator Walken
		MapContentArr[5841].NodeContentArr[0].ActType = 3;
		// This is the last entry written. 31350 goes on slots 0 and 1, 33173 on slot 2, 34084 on
		// slot 3 and 39708 on slot 4. After this block the method returns with no further work.
		MapContentArr[5841].NodeContentArr[0].Powerful = 31350;
		MapContentArr[5841].NodeContentArr[0].SkillPower = 0;
		MapContentArr[5841].NodeContentArr[1].ActType = 3;
		MapContentArr[5841].NodeContentArr[1].Powerful = 31350;
		MapContentArr[5841].NodeContentArr[1].SkillPower = 0;
		MapContentArr[5841].NodeContentArr[2].ActType = 3;
		MapContentArr[5841].NodeContentArr[2].Powerful = 33173;
		MapContentArr[5841].NodeContentArr[2].SkillPower = 1030;
		MapContentArr[5841].NodeContentArr[3].ActType = 3;
		MapContentArr[5841].NodeContentArr[3].Powerful = 34084;
		MapContentArr[5841].NodeContentArr[3].SkillPower = 0;
		MapContentArr[5841].NodeContentArr[4].ActType = 3;
		MapContentArr[5841].NodeContentArr[4].Powerful = 39708;
		MapContentArr[5841].NodeContentArr[4].SkillPower = 2072;
	}
}
