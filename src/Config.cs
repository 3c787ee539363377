/*
 * Holds the game's shared static settings and state, which other scripts read and write across
 * scenes because a static class outlives scene loads. Its field initialisers run in declaration
 * order when Config is first touched: screen ratios from Screen, then saved settings from
 * PlayerPrefs, then the mission list. The static constructor runs last and applies the saved mute.
 * These reads happen only once, so a later change to PlayerPrefs or Screen is not seen until the
 * fields are set again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared settings and state. Sizes in the scripts are given for an 800 x 480 screen: the real
/// ratios scale each axis, WidthRatio and HeightRatio are the smaller of the two so art keeps its
/// shape. The settings the menu saves are read back from PlayerPrefs at start.
/// </summary>
public static class Config {
	public static float WidthRealRatio=Screen.width/800f;
	public static float HeightRealRatio=Screen.height/480f;
	/// <summary>
	/// Taking the smaller ratio keeps scaled art inside the screen. With 1280 x 480, WidthRatio is
	/// min(1.6, 1)=1, so a button 90.625 wide stays 90.625 pixels instead of stretching to 145.
	/// </summary>
	public static float WidthRatio=System.Math.Min(WidthRealRatio, HeightRealRatio);
	/// <summary>
	/// Height uses the same factor as width so shapes keep their proportions. The button and dialog
	/// scripts size their heights with HeightRealRatio when they want them to follow the screen's
	/// real height.
	/// </summary>
	public static float HeightRatio=WidthRatio;

	// Réglages sauvegardés
	public static int Pad=PlayerPrefs.GetInt("pad", 1);
	/// <summary>
	/// Each of these booleans is saved as a number, and only a stored 1 reads as true, so any other
	/// stored number counts as false.
	/// </summary>
	public static bool leftHand=PlayerPrefs.GetInt("lefthand", 0)==1;
	public static bool muteAll=PlayerPrefs.GetInt("muteall", 0)==1;
	public static bool muteMusic=PlayerPrefs.GetInt("mutemusic", 0)==1;
	public static bool skipIntro=PlayerPrefs.GetInt("skipintro", 0)==1;
	public static bool forceLOWFPS=PlayerPrefs.GetInt("forcelowfps", 0)==1;
	/// <summary>
	/// A separate field from forceLOWFPS, which keeps the saved choice. This one is only
	/// initialised from it and can be changed on its own.
	/// </summary>
	public static bool LOW_FPS=forceLOWFPS;
	/// <summary>
	/// Saved page of the select screen. With 18 missions a page, page 0 holds AllMissions indexes 0
	/// to 17 and page 1 holds indexes 18 to 35.
	/// </summary>
	public static int SelectPage=PlayerPrefs.GetInt("selectpage", 0);
	public static int PubProvider=PlayerPrefs.GetInt("pubprovider", 0);

	public static bool NOADS=false;
	public static bool DEBUG=false;
	public static string BundleID="com.example.helimissions";

	// Etat du jeu
	public static Mission currentMISSION;
	public static int nbMISSION;
	public static bool showIntro;
	public static bool showGUI;
	/// <summary>
	/// The host resets Step to 0 when it builds a mission scene, and its result command sets it to
	/// 2 before the result box is shown.
	/// </summary>
	public static int Step;
	public static int LastStep;
	/// <summary>
	/// Stars won by the last result. The host's result command sets it from the same number it
	/// passes to ShowResultBox.
	/// </summary>
	public static int winNbStar;
	public static bool comeFromOpengl;
	public static float AudioTime;
	public static int nbMissionJouer;
	public static bool StatOnce;
	public static bool showSecretMission1;
	public static bool showSecretMission2;

	// Promo, remplie par IAS_Handler
	public static string ias_url1;
	public static string ias_url2;
	public static string ias_url3;
	public static Texture2D ias_image1;
	public static Texture2D ias_image2;
	public static Texture2D ias_image3;
	public static Texture2D ias_imageicon1;

	// Page 0 : missions 1 à 18, page 1 : 19 à 36 (35 et 36 secrètes)
	public static List<Mission> AllMissions=new List<Mission> {
		new Mission(1, 1, "mission1", false, 0, 0, 0, "Time", "<", 60, 40, "s", "First Flight", "Land on the helipad", "Lift off gently", "Follow the road", "Land on the H"),
		new Mission(2, 3, "mission2", false, 1, 0, 0, "Time", "<", 80, 60, "s", "Ring Run", "Fly through every ring", "Rings mark the way", "Star rings give a bonus", "Do not miss one"),
		new Mission(3, 1, "mission3", false, 0, 0, 0, "Time", "<", 90, 70, "s", "Mountain Drop", "Bring the box to the hut", "Grab the box", "Climb over the pass", "Drop it by the hut"),
		new Mission(4, 4, "mission4", false, 0, 0, 1, "Time", "<", 120, 90, "s", "Target Practice", "Destroy the targets", "Targets are on the hill", "Rockets or gun", "Watch the fuel"),
		new Mission(5, 7, "mission5", false, 0, 0, 0, "Time", "<", 60, 45, "s", "Tight Spot", "Land between the trees", "The clearing is small", "Come in slowly", "Land facing back"),
		new Mission(6, 2, "mission6", false, 0, 0, 0, "Time", "<", 100, 80, "s", "Race", "Beat the other helicopter", "Your rival starts too", "Follow the arrows", "Be first at the tower"),
		new Mission(7, 3, "mission7", false, 0, 1, 0, "Time", "<", 90, 70, "s", "Clean Rings", "Pass the rings", "The rings are narrow", "Keep steady", "Do not touch them"),
		new Mission(8, 100, "mission8", false, 0, 0, 0, "Birds", ">", 2, 3, "", "Bird Watch", "Find the birds", "Birds fly over the lake", "Get close to each", "Count them all"),
		new Mission(9, 101, "mission9", false, 0, 0, 0, "Time", "<", 90, 70, "s", "Cattle Call", "Bring the herd home", "The herd is in the field", "Fly low behind it", "Push it to the farm"),
		new Mission(10, 102, "mission10", false, 0, 0, 0, "Time", "<", 120, 100, "s", "Traffic", "Guide the convoy", "The convoy leaves now", "Stay on the right side", "Avoid the trucks"),
		new Mission(11, 103, "mission11", false, 0, 0, 0, "Time", "<", 90, 70, "s", "Deck Landing", "Land on the boat", "The boat is moving", "Match its speed", "Touch down on deck"),
		new Mission(12, 104, "mission12", false, 0, 0, 0, "Time", "<", 120, 90, "s", "Star Way", "Follow the star way", "Stars show the way", "Take them in order", "No collision"),
		new Mission(13, 107, "mission13", false, 0, 0, 0, "Time", "<", 120, 90, "s", "Car Chase", "Catch the rebel car", "The car runs away", "Hook it from above", "Lift it up"),
		new Mission(14, 108, "mission14", false, 0, 0, 0, "Time", "<", 150, 120, "s", "Villa Raid", "Stop the guards", "Guards around the villa", "Use the gun", "Keep your rockets"),
		new Mission(15, 108, "mission15", false, 0, 0, 1, "Time", "<", 150, 120, "s", "Pool Party", "Stop the boss", "The boss is at the pool", "He tries to escape", "Catch him there"),
		new Mission(16, 112, "mission16", false, 0, 0, 0, "Time", "<", 150, 120, "s", "Night Guard", "Protect the camp", "Enemies come at night", "Use the gun", "Keep your rockets"),
		new Mission(17, 1, "mission17", true, 0, 0, 0, "Time", "<", 120, 90, "s", "Boat Ride", "Steer the boat to port", "You drive the boat", "Mind the rocks", "Dock in the port"),
		new Mission(18, 1, "mission18", false, 0, 0, 0, "Damage", "<", 30, 10, "%", "Storm", "Reach the base in the storm", "Wind is strong", "Keep low", "Land at the base"),
		new Mission(19, 1, "mission19", false, 0, 0, 0, "Time", "<", 90, 70, "s", "Rescue", "Pick up the climber", "A climber is stuck", "Hover over him", "Bring him down"),
		new Mission(20, 1, "mission20", false, 0, 0, 0, "Time", "<", 100, 80, "s", "Fire", "Put out the fire", "Fill up at the lake", "Drop on the flames", "Repeat until out"),
		new Mission(21, 1, "mission21", false, 0, 0, 0, "Time", "<", 110, 90, "s", "Bridge", "Carry the beam", "The bridge needs a beam", "Lift it carefully", "Set it in place"),
		new Mission(22, 1, "mission22", false, 0, 0, 0, "Damage", "<", 30, 10, "%", "Canyon", "Fly through the canyon", "The canyon is narrow", "Stay in the middle", "Exit at the far end"),
		new Mission(23, 1, "mission23", false, 0, 0, 0, "Time", "<", 120, 100, "s", "Supply", "Drop the supplies", "Three camps wait", "Drop one box at each", "Return to base"),
		new Mission(24, 1, "mission24", false, 0, 0, 0, "Time", "<", 90, 70, "s", "City Tour", "Show the city", "Tourists on board", "Pass each landmark", "Land on the roof"),
		new Mission(25, 1, "mission25", false, 0, 0, 0, "Time", "<", 100, 80, "s", "Oil Rig", "Land on the rig", "The rig is far out", "Watch the fuel", "Land on the pad"),
		new Mission(26, 1, "mission26", false, 0, 0, 0, "Damage", "<", 30, 10, "%", "Blizzard", "Find the lost hiker", "Snow hides the ground", "Look for the flare", "Land by the hiker"),
		new Mission(27, 1, "mission27", false, 0, 0, 0, "Time", "<", 120, 100, "s", "Harbor", "Tow the barge", "Hook the barge", "Pull it slowly", "Leave it in the dock"),
		new Mission(28, 1, "mission28", false, 0, 0, 0, "Time", "<", 90, 70, "s", "Stadium", "Deliver the ball", "The match is waiting", "Fly over the crowd", "Drop it on the pitch"),
		new Mission(29, 1, "mission29", false, 0, 0, 0, "Time", "<", 110, 90, "s", "Volcano", "Take the samples", "Lava below you", "Stay above the smoke", "Grab three samples"),
		new Mission(30, 1, "mission30", false, 0, 0, 0, "Damage", "<", 30, 10, "%", "Jungle", "Reach the village", "Trees everywhere", "Follow the river", "Land in the village"),
		new Mission(31, 1, "mission31", false, 0, 0, 0, "Time", "<", 120, 100, "s", "Airshow", "Fly the show", "The crowd watches", "Loop the towers", "Finish on the line"),
		new Mission(32, 1, "mission32", false, 0, 0, 0, "Time", "<", 100, 80, "s", "Island", "Bring the doctor", "The island is cut off", "Pick up the doctor", "Land by the clinic"),
		new Mission(33, 1, "mission33", false, 0, 0, 0, "Time", "<", 130, 110, "s", "Border", "Patrol the border", "Check every post", "Fly low", "Report at the last post"),
		new Mission(34, 1, "mission34", false, 0, 0, 0, "Damage", "<", 30, 10, "%", "Last Stand", "Defend the base", "The base is attacked", "Hold them back", "Wait for help"),
		new Mission(35, 1, "mission35", false, 0, 0, 0, "Time", "<", 90, 60, "s", "Secret One", "Find the hidden hangar", "Nobody knows this place", "Search the hills", "Land inside"),
		new Mission(36, 1, "mission36", false, 0, 0, 0, "Time", "<", 90, 60, "s", "Secret Two", "Fly under the bridges", "A secret route", "Under every bridge", "Do not touch water"),
	};

	/// <summary>
	/// Runs after every field initialiser above, so muteAll already holds the value read from
	/// PlayerPrefs when it is applied to the listener. The host's show command reports the result
	/// as sound paused or on.
	/// </summary>
	static Config() {
		// Le son coupé est rétabli dès le départ
		AudioListener.pause=muteAll;
	}
}
