// The start: does the host's part for the game's scripts. It registers the scene builders, starts
// in the title scene and plays the commands it reads, one a line, from standard input or from the
// file named as its argument, printing what happens.
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Start comes first, so the title scene is built and its components have had Awake and
		// Start before the first command plays.
		Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : System.Console.In;
		for (string line; (line = input.ReadLine()) != null; )
		{
			// Blank lines and lines starting with # are skipped without echo, so a command file
			// can hold comments, and Run always gets at least one word.
			if (line.Trim() == "" || line.TrimStart().StartsWith("#")) continue;
			Host.Print("> " + line.Trim());
			if (!Commands.Run(line)) break;
		}
		return 0;
	}

	/// <summary>Registers the scenes and opens the title, as the app's launch does.</summary>
	public static void Start()
	{
		Scenes.Register();
		// The name must match one given to Host.RegisterScene in Scenes.Register, or the
		// dictionary lookup in LoadScene fails.
		Host.LoadScene("tittle");
		Host.Frame();
	}
}

public static class Commands
{
	public static float frame = 1f / 60f;
	/// <summary>
	/// Integer halves of the screen: with the host's 1920 by 1080 this is (960, 540, 0).
	/// </summary>
	static Vector3 centre { get { return new Vector3(Screen.width / 2, Screen.height / 2, 0); } }

	/// <summary>Plays one command; false after quit.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
		var inv = System.Globalization.CultureInfo.InvariantCulture;
		switch (w[0])
		{
			case "click":
				// The click goes in as the frame's input action, so it reaches the object after
				// new components start and before Update, as a UI event would.
				Host.Frame(frame, () =>
				{
					GameObject g = GameObject.Find(w[1]);
					if (g == null) Host.Print("no active object named " + w[1]);
					else g.SendMessage("OnClick");
				});
				break;
			case "tap":
				Press(centre);
				Release(centre);
				break;
			case "flick":
				// The offset is in screen pixels from the centre: flick 0 300 moves from (960,
				// 540) to (960, 840).
				Vector3 to = centre + new Vector3(float.Parse(w[1], inv), float.Parse(w[2], inv), 0);
				Press(centre);
				Host.mousePosition = to;
				Host.Frame(frame);
				Release(to);
				break;
			// Runs whole frames of 1/60 s: wait 1 gives 60 frames, because Host.Run stops once t
			// comes within its small margin of 1.
			case "wait": Host.Run(float.Parse(w[1], inv), frame); break;
			case "pause": Host.Pause(true); break;
			case "resume": Host.Pause(false); break;
			case "show": Show(); break;
			case "quit": Host.Quit(); return false;
			default: Host.Print("unknown command: " + w[0]); break;
		}
		return true;
	}

	static void Press(Vector3 at)
	{
		Host.mousePosition = at;
		Host.mouseDown = true;
		// Host.Frame passes mouseDown and mousePosition to Input as the frame starts, so the press
		// is seen in this frame and the release in the next frame that Release runs.
		Host.Frame(frame);
	}
	static void Release(Vector3 at)
	{
		Host.mousePosition = at;
		Host.mouseDown = false;
		Host.Frame(frame);
	}

	static void Show()
	{
		var live = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToList();
		Host.Print("scene " + Host.scene + ", time " + Time.time.ToString("F2") + ", timeScale " + Time.timeScale);
		// Names repeat, such as the six objects named pos1, so Distinct lists each name once.
		Host.Print("objects: " + string.Join(", ", live.Select(g => g.name).Distinct()));
		Host.Print("labels: " + string.Join(", ", Object.FindObjectsOfType<UILabel>().Where(l => l.text != "").Select(l => l.name + "=" + l.text)));
		Host.Print("animators: " + string.Join(", ", Object.FindObjectsOfType<Animator>().Where(a => a.state != null).Select(a => a.name + ":" + a.state)));
		score s = Object.FindObjectOfType<score>();
		if (s != null)
			Host.Print("score: rank " + s.p_total_lank + ", wins " + s.syouri + ", losses " + s.hai + ", level " + s.pl_level + ", match " + s.max_tensu + ", tutorial " + s.tutorial + ", sound " + (s.sound_sw == 0 ? "on" : "off") + ", points " + s.p_tensu + "-" + s.e_tensu);
		tt_main m = Object.FindObjectOfType<tt_main>();
		if (m != null && m.ball_i != null)
			Host.Print("ball " + m.ball_i.transform.position + ", serve_k " + m.serve_k + ", hit_on " + m.hit_on + ", master " + m.sarve_master + ", rock " + m.all_rock);
	}
}
