/// <summary>
/// One mission of the select screen: its scene, its type and options (which goal texts apply), its
/// star goals and the texts of its loading screen.
/// </summary>
public class Mission {
	public int Id;
	public int Type;
	public string Scene;
	public bool controlBoat;
	public int opt1;
	public int opt2;
	public int opt3;
	// Objectif des étoiles : starmsg starsigne star3 starunite
	public string starmsg;
	public string starsigne;
	public int star2;
	public int star3;
	public string starunite;
	public string line1;
	public string line2;
	public string introCam1;
	public string introCam2;
	public string introCam3;

	public Mission(int id, int type, string scene, bool boat, int o1, int o2, int o3, string msg, string signe, int s2, int s3, string unite, string l1, string l2, string cam1, string cam2, string cam3) {
		Id=id; Type=type; Scene=scene; controlBoat=boat;
		opt1=o1; opt2=o2; opt3=o3;
		starmsg=msg; starsigne=signe; star2=s2; star3=s3; starunite=unite;
		line1=l1; line2=l2;
		introCam1=cam1; introCam2=cam2; introCam3=cam3;
	}
}
