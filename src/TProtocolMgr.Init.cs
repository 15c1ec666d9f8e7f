using UnityEngine;
using LanmeLor.SocketTool;

public partial class TProtocolMgr {
	/// <summary>
	/// Init takes no arguments and returns nothing. Its only effect is the run of AddEvent calls
	/// below on GameInfo.NetMgr.Socket. Each call passes two integer keys and a Rcv_ method named
	/// without qualification, so each callback is a member of TProtocolMgr. Every call goes through
	/// GameInfo.NetMgr.Socket, so both NetMgr and Socket must be non-null before Init runs. If the
	/// first call throws a NullReferenceException, no pair after it gets registered. Calling Init a
	/// second time repeats every call, and AddEvent alone decides what a repeated pair does.
	/// </summary>
	public void Init() {
		// Each handler name encodes its own key pair: it is Rcv_ followed by the first and second
		// AddEvent arguments, each written as three zero-padded digits. So (1, 0) goes with
		// Rcv_001_000, and (254, 22) goes with Rcv_254_022. Every call in this method keeps that
		// pattern. To register a new pair, write the method under the matching name and add its
		// line to the group with the same first key. Then the callback for any pair can be found
		// by name alone.
		GameInfo.NetMgr.Socket.AddEvent(1, 0, Rcv_001_000);
		GameInfo.NetMgr.Socket.AddEvent(1, 5, Rcv_001_005);
		GameInfo.NetMgr.Socket.AddEvent(1, 7, Rcv_001_007);
		GameInfo.NetMgr.Socket.AddEvent(1, 8, Rcv_001_008);
		GameInfo.NetMgr.Socket.AddEvent(1, 10, Rcv_001_010);
		GameInfo.NetMgr.Socket.AddEvent(1, 11, Rcv_001_011);
		GameInfo.NetMgr.Socket.AddEvent(1, 12, Rcv_001_012);
		GameInfo.NetMgr.Socket.AddEvent(1, 13, Rcv_001_013);
		GameInfo.NetMgr.Socket.AddEvent(1, 19, Rcv_001_019);
		// The second keys under first key 1 are not contiguous: 0, 5, 7, 8, 10 to 13, 19, 82, 199
		// and 255. Only the pairs actually listed are handed to AddEvent here. Every first and
		// second key passed anywhere in this method lies between 0 and 255.
		GameInfo.NetMgr.Socket.AddEvent(1, 82, Rcv_001_082);
		GameInfo.NetMgr.Socket.AddEvent(1, 199, Rcv_001_199);
		GameInfo.NetMgr.Socket.AddEvent(1, 255, Rcv_001_255);
		// First key 2 has three pairs (20, 21 and 23), and first key 5 has the single pair (5,
		// 14). This shows that groups range from one line to many.
		GameInfo.NetMgr.Socket.AddEvent(2, 20, Rcv_002_020);
		GameInfo.NetMgr.Socket.AddEvent(2, 21, Rcv_002_021);
		GameInfo.NetMgr.Socket.AddEvent(2, 23, Rcv_002_023);
		GameInfo.NetMgr.Socket.AddEvent(5, 14, Rcv_005_014);
		// From here the lines are grouped by first key, and within each group the second keys
		// rise. This holds in every group except where first key 23 comes before 22 further down.
		GameInfo.NetMgr.Socket.AddEvent(6, 1, Rcv_006_001);
		GameInfo.NetMgr.Socket.AddEvent(6, 2, Rcv_006_002);
		GameInfo.NetMgr.Socket.AddEvent(6, 3, Rcv_006_003);
		GameInfo.NetMgr.Socket.AddEvent(6, 10, Rcv_006_010);
		GameInfo.NetMgr.Socket.AddEvent(6, 200, Rcv_006_200);
		GameInfo.NetMgr.Socket.AddEvent(7, 1, Rcv_007_001);
		GameInfo.NetMgr.Socket.AddEvent(7, 2, Rcv_007_002);
		GameInfo.NetMgr.Socket.AddEvent(7, 3, Rcv_007_003);
		GameInfo.NetMgr.Socket.AddEvent(8, 1, Rcv_008_001);
		GameInfo.NetMgr.Socket.AddEvent(8, 2, Rcv_008_002);
		GameInfo.NetMgr.Socket.AddEvent(8, 10, Rcv_008_010);
		GameInfo.NetMgr.Socket.AddEvent(10, 11, Rcv_010_011);
		GameInfo.NetMgr.Socket.AddEvent(10, 15, Rcv_010_015);
		// Under first key 14 the second keys are 1, 2, 4, 5, 6, 19 and 20. Groups 15 and 16 that
		// follow both use second keys 4 through 11, each pair with its own handler.
		GameInfo.NetMgr.Socket.AddEvent(14, 1, Rcv_014_001);
		GameInfo.NetMgr.Socket.AddEvent(14, 2, Rcv_014_002);
		GameInfo.NetMgr.Socket.AddEvent(14, 4, Rcv_014_004);
		GameInfo.NetMgr.Socket.AddEvent(14, 5, Rcv_014_005);
		GameInfo.NetMgr.Socket.AddEvent(14, 6, Rcv_014_006);
		GameInfo.NetMgr.Socket.AddEvent(14, 19, Rcv_014_019);
		GameInfo.NetMgr.Socket.AddEvent(14, 20, Rcv_014_020);
		GameInfo.NetMgr.Socket.AddEvent(15, 4, Rcv_015_004);
		GameInfo.NetMgr.Socket.AddEvent(15, 5, Rcv_015_005);
		GameInfo.NetMgr.Socket.AddEvent(15, 6, Rcv_015_006);
		GameInfo.NetMgr.Socket.AddEvent(15, 7, Rcv_015_007);
		GameInfo.NetMgr.Socket.AddEvent(15, 8, Rcv_015_008);
		GameInfo.NetMgr.Socket.AddEvent(15, 9, Rcv_015_009);
		GameInfo.NetMgr.Socket.AddEvent(15, 10, Rcv_015_010);
		GameInfo.NetMgr.Socket.AddEvent(15, 11, Rcv_015_011);
		GameInfo.NetMgr.Socket.AddEvent(16, 4, Rcv_016_004);
		GameInfo.NetMgr.Socket.AddEvent(16, 5, Rcv_016_005);
		GameInfo.NetMgr.Socket.AddEvent(16, 6, Rcv_016_006);
		GameInfo.NetMgr.Socket.AddEvent(16, 7, Rcv_016_007);
		GameInfo.NetMgr.Socket.AddEvent(16, 8, Rcv_016_008);
		GameInfo.NetMgr.Socket.AddEvent(16, 9, Rcv_016_009);
		GameInfo.NetMgr.Socket.AddEvent(16, 10, Rcv_016_010);
		GameInfo.NetMgr.Socket.AddEvent(16, 11, Rcv_016_011);
		// First key 18 registers second keys 1 through 19, all except 6. This is the longest group
		// before first key 22.
		GameInfo.NetMgr.Socket.AddEvent(18, 1, Rcv_018_001);
		GameInfo.NetMgr.Socket.AddEvent(18, 2, Rcv_018_002);
		GameInfo.NetMgr.Socket.AddEvent(18, 3, Rcv_018_003);
		GameInfo.NetMgr.Socket.AddEvent(18, 4, Rcv_018_004);
		GameInfo.NetMgr.Socket.AddEvent(18, 5, Rcv_018_005);
		GameInfo.NetMgr.Socket.AddEvent(18, 7, Rcv_018_007);
		GameInfo.NetMgr.Socket.AddEvent(18, 8, Rcv_018_008);
		GameInfo.NetMgr.Socket.AddEvent(18, 9, Rcv_018_009);
		GameInfo.NetMgr.Socket.AddEvent(18, 10, Rcv_018_010);
		GameInfo.NetMgr.Socket.AddEvent(18, 11, Rcv_018_011);
		GameInfo.NetMgr.Socket.AddEvent(18, 12, Rcv_018_012);
		GameInfo.NetMgr.Socket.AddEvent(18, 13, Rcv_018_013);
		GameInfo.NetMgr.Socket.AddEvent(18, 14, Rcv_018_014);
		GameInfo.NetMgr.Socket.AddEvent(18, 15, Rcv_018_015);
		GameInfo.NetMgr.Socket.AddEvent(18, 16, Rcv_018_016);
		GameInfo.NetMgr.Socket.AddEvent(18, 17, Rcv_018_017);
		GameInfo.NetMgr.Socket.AddEvent(18, 18, Rcv_018_018);
		GameInfo.NetMgr.Socket.AddEvent(18, 19, Rcv_018_019);
		// Blank lines inside a group sit where the second keys skip values. Group 19 registers 1
		// to 4, 8 to 14 and 17 to 19. Group 20 below registers 1 to 4, 8 to 10, 12 to 15 and 17 to
		// 19.
		GameInfo.NetMgr.Socket.AddEvent(19, 1, Rcv_019_001);
		GameInfo.NetMgr.Socket.AddEvent(19, 2, Rcv_019_002);
		GameInfo.NetMgr.Socket.AddEvent(19, 3, Rcv_019_003);
		GameInfo.NetMgr.Socket.AddEvent(19, 4, Rcv_019_004);

		GameInfo.NetMgr.Socket.AddEvent(19, 8, Rcv_019_008);
		GameInfo.NetMgr.Socket.AddEvent(19, 9, Rcv_019_009);
		GameInfo.NetMgr.Socket.AddEvent(19, 10, Rcv_019_010);
		GameInfo.NetMgr.Socket.AddEvent(19, 11, Rcv_019_011);
		GameInfo.NetMgr.Socket.AddEvent(19, 12, Rcv_019_012);
		GameInfo.NetMgr.Socket.AddEvent(19, 13, Rcv_019_013);
		GameInfo.NetMgr.Socket.AddEvent(19, 14, Rcv_019_014);

		GameInfo.NetMgr.Socket.AddEvent(19, 17, Rcv_019_017);
		GameInfo.NetMgr.Socket.AddEvent(19, 18, Rcv_019_018);
		GameInfo.NetMgr.Socket.AddEvent(19, 19, Rcv_019_019);
		GameInfo.NetMgr.Socket.AddEvent(20, 1, Rcv_020_001);
		GameInfo.NetMgr.Socket.AddEvent(20, 2, Rcv_020_002);
		GameInfo.NetMgr.Socket.AddEvent(20, 3, Rcv_020_003);
		GameInfo.NetMgr.Socket.AddEvent(20, 4, Rcv_020_004);

		GameInfo.NetMgr.Socket.AddEvent(20, 8, Rcv_020_008);
		GameInfo.NetMgr.Socket.AddEvent(20, 9, Rcv_020_009);
		GameInfo.NetMgr.Socket.AddEvent(20, 10, Rcv_020_010);

		GameInfo.NetMgr.Socket.AddEvent(20, 12, Rcv_020_012);
		GameInfo.NetMgr.Socket.AddEvent(20, 13, Rcv_020_013);
		GameInfo.NetMgr.Socket.AddEvent(20, 14, Rcv_020_014);
		GameInfo.NetMgr.Socket.AddEvent(20, 15, Rcv_020_015);

		GameInfo.NetMgr.Socket.AddEvent(20, 17, Rcv_020_017);
		GameInfo.NetMgr.Socket.AddEvent(20, 18, Rcv_020_018);
		GameInfo.NetMgr.Socket.AddEvent(20, 19, Rcv_020_019);
		// First key 21 registers second keys 4, 5, 6, 7, 9, 10 and 13.
		GameInfo.NetMgr.Socket.AddEvent(21, 4, Rcv_021_004);
		GameInfo.NetMgr.Socket.AddEvent(21, 5, Rcv_021_005);
		GameInfo.NetMgr.Socket.AddEvent(21, 6, Rcv_021_006);
		GameInfo.NetMgr.Socket.AddEvent(21, 7, Rcv_021_007);

		GameInfo.NetMgr.Socket.AddEvent(21, 9, Rcv_021_009);
		GameInfo.NetMgr.Socket.AddEvent(21, 10, Rcv_021_010);

		GameInfo.NetMgr.Socket.AddEvent(21, 13, Rcv_021_013);
		// Pairs with first key 23 are registered before those with first key 22. This is the only
		// place where the first key drops from one group to the next. No pair appears twice
		// anywhere in this method, so swapping the two groups would change only the order in which
		// AddEvent is called.
		GameInfo.NetMgr.Socket.AddEvent(23, 4, Rcv_023_004);
		GameInfo.NetMgr.Socket.AddEvent(23, 5, Rcv_023_005);
		GameInfo.NetMgr.Socket.AddEvent(23, 6, Rcv_023_006);
		GameInfo.NetMgr.Socket.AddEvent(23, 7, Rcv_023_007);

		GameInfo.NetMgr.Socket.AddEvent(23, 9, Rcv_023_009);
		GameInfo.NetMgr.Socket.AddEvent(23, 10, Rcv_023_010);
		// First key 22 covers every second key from 1 to 22 with no gap. This is the longest
		// unbroken run in the method, and the blank lines inside it do not mark skipped values.
		GameInfo.NetMgr.Socket.AddEvent(22, 1, Rcv_022_001);
		GameInfo.NetMgr.Socket.AddEvent(22, 2, Rcv_022_002);
		GameInfo.NetMgr.Socket.AddEvent(22, 3, Rcv_022_003);
		GameInfo.NetMgr.Socket.AddEvent(22, 4, Rcv_022_004);

		GameInfo.NetMgr.Socket.AddEvent(22, 5, Rcv_022_005);
		GameInfo.NetMgr.Socket.AddEvent(22, 6, Rcv_022_006);
		GameInfo.NetMgr.Socket.AddEvent(22, 7, Rcv_022_007);
		GameInfo.NetMgr.Socket.AddEvent(22, 8, Rcv_022_008);

		GameInfo.NetMgr.Socket.AddEvent(22, 9, Rcv_022_009);
		GameInfo.NetMgr.Socket.AddEvent(22, 10, Rcv_022_010);
		GameInfo.NetMgr.Socket.AddEvent(22, 11, Rcv_022_011);
		GameInfo.NetMgr.Socket.AddEvent(22, 12, Rcv_022_012);

		GameInfo.NetMgr.Socket.AddEvent(22, 13, Rcv_022_013);
		GameInfo.NetMgr.Socket.AddEvent(22, 14, Rcv_022_014);
		GameInfo.NetMgr.Socket.AddEvent(22, 15, Rcv_022_015);
		GameInfo.NetMgr.Socket.AddEvent(22, 16, Rcv_022_016);

		GameInfo.NetMgr.Socket.AddEvent(22, 17, Rcv_022_017);
		GameInfo.NetMgr.Socket.AddEvent(22, 18, Rcv_022_018);
		GameInfo.NetMgr.Socket.AddEvent(22, 19, Rcv_022_019);
		GameInfo.NetMgr.Socket.AddEvent(22, 20, Rcv_022_020);

		GameInfo.NetMgr.Socket.AddEvent(22, 21, Rcv_022_021);
		GameInfo.NetMgr.Socket.AddEvent(22, 22, Rcv_022_022);
		// Groups 24, 28, 32, 36, 38 and 42 share most of their second keys: 4, 5, 6, 7, 9 and 10.
		// Groups 32, 36, 38 and 42 add 17. Group 28 adds 13 instead of 17, and group 24 also has
		// 8. Each pair still has its own separate handler, so a change to one group's handler does
		// not reach the others.
		GameInfo.NetMgr.Socket.AddEvent(24, 4, Rcv_024_004);
		GameInfo.NetMgr.Socket.AddEvent(24, 5, Rcv_024_005);
		GameInfo.NetMgr.Socket.AddEvent(24, 6, Rcv_024_006);

		GameInfo.NetMgr.Socket.AddEvent(24, 7, Rcv_024_007);
		GameInfo.NetMgr.Socket.AddEvent(24, 8, Rcv_024_008);

		GameInfo.NetMgr.Socket.AddEvent(24, 9, Rcv_024_009);
		GameInfo.NetMgr.Socket.AddEvent(24, 10, Rcv_024_010);

		GameInfo.NetMgr.Socket.AddEvent(24, 17, Rcv_024_017);
		// First key 25 has second keys 1 to 3. First key 26 below has 4 to 7 and 9 to 13.
		GameInfo.NetMgr.Socket.AddEvent(25, 1, Rcv_025_001);
		GameInfo.NetMgr.Socket.AddEvent(25, 2, Rcv_025_002);
		GameInfo.NetMgr.Socket.AddEvent(25, 3, Rcv_025_003);
		GameInfo.NetMgr.Socket.AddEvent(26, 4, Rcv_026_004);
		GameInfo.NetMgr.Socket.AddEvent(26, 5, Rcv_026_005);
		GameInfo.NetMgr.Socket.AddEvent(26, 6, Rcv_026_006);
		GameInfo.NetMgr.Socket.AddEvent(26, 7, Rcv_026_007);

		GameInfo.NetMgr.Socket.AddEvent(26, 9, Rcv_026_009);
		GameInfo.NetMgr.Socket.AddEvent(26, 10, Rcv_026_010);
		GameInfo.NetMgr.Socket.AddEvent(26, 11, Rcv_026_011);
		GameInfo.NetMgr.Socket.AddEvent(26, 12, Rcv_026_012);
		GameInfo.NetMgr.Socket.AddEvent(26, 13, Rcv_026_013);
		// First key 27 runs from 1 to 16 without a gap. After 22, it is the second longest
		// unbroken run.
		GameInfo.NetMgr.Socket.AddEvent(27, 1, Rcv_027_001);
		GameInfo.NetMgr.Socket.AddEvent(27, 2, Rcv_027_002);
		GameInfo.NetMgr.Socket.AddEvent(27, 3, Rcv_027_003);
		GameInfo.NetMgr.Socket.AddEvent(27, 4, Rcv_027_004);
		GameInfo.NetMgr.Socket.AddEvent(27, 5, Rcv_027_005);
		GameInfo.NetMgr.Socket.AddEvent(27, 6, Rcv_027_006);
		GameInfo.NetMgr.Socket.AddEvent(27, 7, Rcv_027_007);

		GameInfo.NetMgr.Socket.AddEvent(27, 8, Rcv_027_008);
		GameInfo.NetMgr.Socket.AddEvent(27, 9, Rcv_027_009);
		GameInfo.NetMgr.Socket.AddEvent(27, 10, Rcv_027_010);
		GameInfo.NetMgr.Socket.AddEvent(27, 11, Rcv_027_011);
		GameInfo.NetMgr.Socket.AddEvent(27, 12, Rcv_027_012);
		GameInfo.NetMgr.Socket.AddEvent(27, 13, Rcv_027_013);
		GameInfo.NetMgr.Socket.AddEvent(27, 14, Rcv_027_014);
		GameInfo.NetMgr.Socket.AddEvent(27, 15, Rcv_027_015);
		GameInfo.NetMgr.Socket.AddEvent(27, 16, Rcv_027_016);
		GameInfo.NetMgr.Socket.AddEvent(28, 4, Rcv_028_004);
		GameInfo.NetMgr.Socket.AddEvent(28, 5, Rcv_028_005);
		GameInfo.NetMgr.Socket.AddEvent(28, 6, Rcv_028_006);

		GameInfo.NetMgr.Socket.AddEvent(28, 7, Rcv_028_007);

		GameInfo.NetMgr.Socket.AddEvent(28, 9, Rcv_028_009);
		GameInfo.NetMgr.Socket.AddEvent(28, 10, Rcv_028_010);

		GameInfo.NetMgr.Socket.AddEvent(28, 13, Rcv_028_013);
		// First key 29 has a single pair, (29, 1). First key 30 below registers 1 to 8, 10, 11, 17
		// and 18.
		GameInfo.NetMgr.Socket.AddEvent(29, 1, Rcv_029_001);
		GameInfo.NetMgr.Socket.AddEvent(30, 1, Rcv_030_001);
		GameInfo.NetMgr.Socket.AddEvent(30, 2, Rcv_030_002);
		GameInfo.NetMgr.Socket.AddEvent(30, 3, Rcv_030_003);
		GameInfo.NetMgr.Socket.AddEvent(30, 4, Rcv_030_004);
		GameInfo.NetMgr.Socket.AddEvent(30, 5, Rcv_030_005);
		GameInfo.NetMgr.Socket.AddEvent(30, 6, Rcv_030_006);

		GameInfo.NetMgr.Socket.AddEvent(30, 7, Rcv_030_007);
		GameInfo.NetMgr.Socket.AddEvent(30, 8, Rcv_030_008);

		GameInfo.NetMgr.Socket.AddEvent(30, 10, Rcv_030_010);
		GameInfo.NetMgr.Socket.AddEvent(30, 11, Rcv_030_011);

		GameInfo.NetMgr.Socket.AddEvent(30, 17, Rcv_030_017);
		GameInfo.NetMgr.Socket.AddEvent(30, 18, Rcv_030_018);
		// First key 31 registers 1 to 6, 8, 10, 12 and 17 to 20.
		GameInfo.NetMgr.Socket.AddEvent(31, 1, Rcv_031_001);
		GameInfo.NetMgr.Socket.AddEvent(31, 2, Rcv_031_002);
		GameInfo.NetMgr.Socket.AddEvent(31, 3, Rcv_031_003);
		GameInfo.NetMgr.Socket.AddEvent(31, 4, Rcv_031_004);
		GameInfo.NetMgr.Socket.AddEvent(31, 5, Rcv_031_005);
		GameInfo.NetMgr.Socket.AddEvent(31, 6, Rcv_031_006);

		GameInfo.NetMgr.Socket.AddEvent(31, 8, Rcv_031_008);

		GameInfo.NetMgr.Socket.AddEvent(31, 10, Rcv_031_010);

		GameInfo.NetMgr.Socket.AddEvent(31, 12, Rcv_031_012);

		GameInfo.NetMgr.Socket.AddEvent(31, 17, Rcv_031_017);
		GameInfo.NetMgr.Socket.AddEvent(31, 18, Rcv_031_018);
		GameInfo.NetMgr.Socket.AddEvent(31, 19, Rcv_031_019);
		GameInfo.NetMgr.Socket.AddEvent(31, 20, Rcv_031_020);
		GameInfo.NetMgr.Socket.AddEvent(32, 4, Rcv_032_004);
		GameInfo.NetMgr.Socket.AddEvent(32, 5, Rcv_032_005);
		GameInfo.NetMgr.Socket.AddEvent(32, 6, Rcv_032_006);

		GameInfo.NetMgr.Socket.AddEvent(32, 7, Rcv_032_007);

		GameInfo.NetMgr.Socket.AddEvent(32, 9, Rcv_032_009);
		GameInfo.NetMgr.Socket.AddEvent(32, 10, Rcv_032_010);

		GameInfo.NetMgr.Socket.AddEvent(32, 17, Rcv_032_017);
		// First key 33 registers 1 to 5, 10 and 15 to 18. First key 34 below registers 1 to 3, 5,
		// 6, 10, 11, 17 and 18.
		GameInfo.NetMgr.Socket.AddEvent(33, 1, Rcv_033_001);
		GameInfo.NetMgr.Socket.AddEvent(33, 2, Rcv_033_002);
		GameInfo.NetMgr.Socket.AddEvent(33, 3, Rcv_033_003);
		GameInfo.NetMgr.Socket.AddEvent(33, 4, Rcv_033_004);
		GameInfo.NetMgr.Socket.AddEvent(33, 5, Rcv_033_005);

		GameInfo.NetMgr.Socket.AddEvent(33, 10, Rcv_033_010);

		GameInfo.NetMgr.Socket.AddEvent(33, 15, Rcv_033_015);
		GameInfo.NetMgr.Socket.AddEvent(33, 16, Rcv_033_016);
		GameInfo.NetMgr.Socket.AddEvent(33, 17, Rcv_033_017);
		GameInfo.NetMgr.Socket.AddEvent(33, 18, Rcv_033_018);
		GameInfo.NetMgr.Socket.AddEvent(34, 1, Rcv_034_001);
		GameInfo.NetMgr.Socket.AddEvent(34, 2, Rcv_034_002);
		GameInfo.NetMgr.Socket.AddEvent(34, 3, Rcv_034_003);

		GameInfo.NetMgr.Socket.AddEvent(34, 5, Rcv_034_005);
		GameInfo.NetMgr.Socket.AddEvent(34, 6, Rcv_034_006);

		GameInfo.NetMgr.Socket.AddEvent(34, 10, Rcv_034_010);
		GameInfo.NetMgr.Socket.AddEvent(34, 11, Rcv_034_011);

		GameInfo.NetMgr.Socket.AddEvent(34, 17, Rcv_034_017);
		GameInfo.NetMgr.Socket.AddEvent(34, 18, Rcv_034_018);
		// First key 35 is the only group from 24 to 42 that registers 8 but not 17, and it ends at
		// 10.
		GameInfo.NetMgr.Socket.AddEvent(35, 4, Rcv_035_004);
		GameInfo.NetMgr.Socket.AddEvent(35, 5, Rcv_035_005);
		GameInfo.NetMgr.Socket.AddEvent(35, 6, Rcv_035_006);
		GameInfo.NetMgr.Socket.AddEvent(35, 7, Rcv_035_007);
		GameInfo.NetMgr.Socket.AddEvent(35, 8, Rcv_035_008);
		GameInfo.NetMgr.Socket.AddEvent(35, 9, Rcv_035_009);
		GameInfo.NetMgr.Socket.AddEvent(35, 10, Rcv_035_010);

		GameInfo.NetMgr.Socket.AddEvent(36, 4, Rcv_036_004);
		GameInfo.NetMgr.Socket.AddEvent(36, 5, Rcv_036_005);
		GameInfo.NetMgr.Socket.AddEvent(36, 6, Rcv_036_006);
		GameInfo.NetMgr.Socket.AddEvent(36, 7, Rcv_036_007);

		GameInfo.NetMgr.Socket.AddEvent(36, 9, Rcv_036_009);
		GameInfo.NetMgr.Socket.AddEvent(36, 10, Rcv_036_010);

		GameInfo.NetMgr.Socket.AddEvent(36, 17, Rcv_036_017);
		// First key 37 starts at second key 3 and then registers 4 to 10 and 17.
		GameInfo.NetMgr.Socket.AddEvent(37, 3, Rcv_037_003);
		GameInfo.NetMgr.Socket.AddEvent(37, 4, Rcv_037_004);
		GameInfo.NetMgr.Socket.AddEvent(37, 5, Rcv_037_005);
		GameInfo.NetMgr.Socket.AddEvent(37, 6, Rcv_037_006);
		GameInfo.NetMgr.Socket.AddEvent(37, 7, Rcv_037_007);
		GameInfo.NetMgr.Socket.AddEvent(37, 8, Rcv_037_008);
		GameInfo.NetMgr.Socket.AddEvent(37, 9, Rcv_037_009);
		GameInfo.NetMgr.Socket.AddEvent(37, 10, Rcv_037_010);

		GameInfo.NetMgr.Socket.AddEvent(37, 17, Rcv_037_017);
		GameInfo.NetMgr.Socket.AddEvent(38, 4, Rcv_038_004);
		GameInfo.NetMgr.Socket.AddEvent(38, 5, Rcv_038_005);
		GameInfo.NetMgr.Socket.AddEvent(38, 6, Rcv_038_006);

		GameInfo.NetMgr.Socket.AddEvent(38, 7, Rcv_038_007);

		GameInfo.NetMgr.Socket.AddEvent(38, 9, Rcv_038_009);
		GameInfo.NetMgr.Socket.AddEvent(38, 10, Rcv_038_010);
		GameInfo.NetMgr.Socket.AddEvent(38, 17, Rcv_038_017);
		// First key 39 has two pairs, (39, 1) and (39, 5). First key 40 below registers 1, 3, 4,
		// 8, 12 to 15 and 17 to 20.
		GameInfo.NetMgr.Socket.AddEvent(39, 1, Rcv_039_001);

		GameInfo.NetMgr.Socket.AddEvent(39, 5, Rcv_039_005);
		GameInfo.NetMgr.Socket.AddEvent(40, 1, Rcv_040_001);

		GameInfo.NetMgr.Socket.AddEvent(40, 3, Rcv_040_003);
		GameInfo.NetMgr.Socket.AddEvent(40, 4, Rcv_040_004);

		GameInfo.NetMgr.Socket.AddEvent(40, 8, Rcv_040_008);

		GameInfo.NetMgr.Socket.AddEvent(40, 12, Rcv_040_012);
		GameInfo.NetMgr.Socket.AddEvent(40, 13, Rcv_040_013);
		GameInfo.NetMgr.Socket.AddEvent(40, 14, Rcv_040_014);
		GameInfo.NetMgr.Socket.AddEvent(40, 15, Rcv_040_015);
		GameInfo.NetMgr.Socket.AddEvent(40, 17, Rcv_040_017);
		GameInfo.NetMgr.Socket.AddEvent(40, 18, Rcv_040_018);
		GameInfo.NetMgr.Socket.AddEvent(40, 19, Rcv_040_019);

		GameInfo.NetMgr.Socket.AddEvent(40, 20, Rcv_040_020);
		// First key 41 registers second keys 1 through 6 without a gap.
		GameInfo.NetMgr.Socket.AddEvent(41, 1, Rcv_041_001);
		GameInfo.NetMgr.Socket.AddEvent(41, 2, Rcv_041_002);
		GameInfo.NetMgr.Socket.AddEvent(41, 3, Rcv_041_003);
		GameInfo.NetMgr.Socket.AddEvent(41, 4, Rcv_041_004);
		GameInfo.NetMgr.Socket.AddEvent(41, 5, Rcv_041_005);
		GameInfo.NetMgr.Socket.AddEvent(41, 6, Rcv_041_006);
		GameInfo.NetMgr.Socket.AddEvent(42, 4, Rcv_042_004);
		GameInfo.NetMgr.Socket.AddEvent(42, 5, Rcv_042_005);
		GameInfo.NetMgr.Socket.AddEvent(42, 6, Rcv_042_006);
		GameInfo.NetMgr.Socket.AddEvent(42, 7, Rcv_042_007);
		GameInfo.NetMgr.Socket.AddEvent(42, 9, Rcv_042_009);
		GameInfo.NetMgr.Socket.AddEvent(42, 10, Rcv_042_010);
		GameInfo.NetMgr.Socket.AddEvent(42, 17, Rcv_042_017);
		// After first key 42 the first keys jump to 239 and above. The groups used here are 239,
		// 247, 248, 250, 253 and 254, still in rising order.
		GameInfo.NetMgr.Socket.AddEvent(239, 1, Rcv_239_001);
		GameInfo.NetMgr.Socket.AddEvent(239, 11, Rcv_239_011);
		GameInfo.NetMgr.Socket.AddEvent(239, 12, Rcv_239_012);
		GameInfo.NetMgr.Socket.AddEvent(239, 13, Rcv_239_013);
		// First key 247 has pairs 1 and 2, and first key 248 has pairs 1, 2 and 3.
		GameInfo.NetMgr.Socket.AddEvent(247, 1, Rcv_247_001);

		GameInfo.NetMgr.Socket.AddEvent(247, 2, Rcv_247_002);
		GameInfo.NetMgr.Socket.AddEvent(248, 1, Rcv_248_001);

		GameInfo.NetMgr.Socket.AddEvent(248, 2, Rcv_248_002);

		GameInfo.NetMgr.Socket.AddEvent(248, 3, Rcv_248_003);
		// First key 250 has the single pair (250, 11). First key 253 has 1 and 51, the widest jump
		// in second key within any group after the first.
		GameInfo.NetMgr.Socket.AddEvent(250, 11, Rcv_250_011);
		GameInfo.NetMgr.Socket.AddEvent(253, 1, Rcv_253_001);
		GameInfo.NetMgr.Socket.AddEvent(253, 51, Rcv_253_051);
		// First key 254 closes the list with 1, 2 and 22. After (254, 22) Init returns, and its
		// only lasting effect is what these AddEvent calls stored.
		GameInfo.NetMgr.Socket.AddEvent(254, 1, Rcv_254_001);

		GameInfo.NetMgr.Socket.AddEvent(254, 2, Rcv_254_002);
		GameInfo.NetMgr.Socket.AddEvent(254, 22, Rcv_254_022);
	}
}
