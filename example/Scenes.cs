// The host's part of the scenes: each builder creates the objects that the scripts look up by name
// and tag, with their components, and fills every inspector field it does not set with a blank
// placeholder named after the field. Positions follow what the scripts imply: the table top is at
// height 1.45 so that a ball of radius 0.05 lands on an aim point at height 1.5, the net's top
// stays below the aim rays at that height, the player stands at depth -3.7 to -7 and the opponent
// at 3.7 to 7.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every object made by Obj during the current build; it is cleared before each scene's builder
	/// runs, so FillAll fills only what that build created.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	public static void Register()
	{
		// Each scene builds in three steps: clear made, run the builder, then fill the remaining
		// null fields. Fill has to come after the builder, so that the fields the builder sets by
		// hand are not replaced by placeholders.
		foreach (var s in new Dictionary<string, System.Action> { { "tittle", Tittle }, { "load", Load }, { "main", MainScene }, { "result", Result } })
			Host.RegisterScene(s.Key, () => { made.Clear(); s.Value(); FillAll(); });
	}

	/// <summary>
	/// Creates a root or child object and records it in made. SetParent with false keeps the given
	/// numbers as local coordinates, so a child at (0, 2, 0) sits 2 above its parent; a null tag
	/// leaves the object's default tag.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		made.Add(g);
		if (tag != null) g.tag = tag;
		g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}
	static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
	static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }
	static UILabel Label(string name) { return Add<UILabel>(name); }
	static Animator Anim(string name, Transform parent = null) { return Add<Animator>(name, parent); }

	/// <summary>
	/// A sound prefab: Host.Prefab marks it so that it is not live in the scene until cloned.
	/// Effect is built the same way, with a particle system.
	/// </summary>
	static GameObject Sound(string name)
	{
		GameObject g = Host.Prefab(Obj(name));
		Add<AudioSource>(g);
		Add<ochi_sound_saisei>(g).audioClip = new AudioClip(name, 0.3f);
		return g;
	}
	static GameObject Effect(string name)
	{
		GameObject g = Host.Prefab(Obj(name));
		Add<ParticleSystem>(g);
		Add<Particle_destroy>(g);
		return g;
	}
	static BoxCollider Box(string name, float x, float y, float z, float sx, float sy, float sz, string tag = null, bool trigger = false, bool active = true)
	{
		BoxCollider b = Add<BoxCollider>(Obj(name, null, x, y, z, tag, active));
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>Fills the null inspector fields of the scripts' components under root with blank
	/// placeholders named after the field: objects that the scripts show and hide start inactive;
	/// sound and effect fields get prefabs that remove themselves when done.</summary>
	static void Fill(GameObject root)
	{
		// Passing true includes components on inactive children, so scripts under hidden panels
		// get placeholders too. Only public instance fields are seen, and only the null ones are
		// filled.
		foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(true))
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				string n = f.Name;
				object v = null;
				// The field name picks the kind. hit_se, se and se2 match the first pattern and
				// sound1 the second, so each gets a sound prefab, as does any name containing
				// huri. hit_eff1 gets an effect prefab, and any other name gets a plain inactive
				// object.
				if (f.FieldType == typeof(GameObject))
					v = Regex.IsMatch(n, "(^|_)se\\d*$|^sound\\d$|huri") ? Sound(n) : Regex.IsMatch(n, "^hit_eff\\d$") ? Effect(n) : Obj(n, null, 0, 0, 0, null, false);
				else if (f.FieldType == typeof(UILabel)) v = Label(n);
				else if (f.FieldType == typeof(Animator)) v = Anim(n);
				else if (f.FieldType == typeof(Material)) v = new Material(n);
				else if (f.FieldType == typeof(Material[])) v = Enumerable.Range(1, 10).Select(i => new Material(n + i)).ToArray();
				else if (f.FieldType == typeof(UILabel[])) v = Enumerable.Range(1, 9).Select(i => Label(n + i)).ToArray();
				// Fields of other types stay null. A Material array gets ten materials and a
				// UILabel array nine labels, named with suffixes from 1: a label array field x
				// gets x1 to x9.
				if (v != null) f.SetValue(c, v);
			}
		}
	}
	static void FillAll()
	{
		// Only roots are passed, since Fill walks the children itself. The root list is taken
		// before filling, so placeholder objects created during Fill are not filled in turn.
		foreach (GameObject g in made.Where(g => g.transform.parent == null).ToList()) Fill(g);
	}

	static push_ui Button(string name, GameObject ui_anim, Transform parent = null)
	{
		push_ui p = Add<push_ui>(name, parent);
		p.ui_anim = ui_anim;
		return p;
	}

	static void Tittle()
	{
		// The score object is made only when no object named score is found, so a score object
		// that outlived a scene change is not doubled.
		if (GameObject.Find("score") == null)
		{
			GameObject s = Obj("score");
			Add<score>(s);
			Add<AdmobManager>(s);
			Add<NotificationExample>(s);
		}
		Add<sound_onoff>(Add<Camera>(Obj("Main Camera", null, 0, 5, -12, "MainCamera")).gameObject);
		Add<Camera>("Camera");
		GameObject ui = Anim("ui_anim").gameObject, com = Anim("com_anim").gameObject, pl = Anim("tittle_pl").gameObject;
		UILabel rank = Label("rank"), jsyou = Label("jsyou"), jhai = Label("jhai"), esyou = Label("esyou");
		GameObject rock_hd = Obj("rock_hd"), rock_vhd = Obj("rock_vhd");
		match m = Add<match>("match");
		m.jhai = jhai;
		m.m_up = Obj("m_up");
		m.m_dw = Obj("m_dw");
		prize prize = Add<prize>("prize");
		Add<Renderer>(Obj("syatu_p"));
		foreach (string n in new[] { "play", "retrun", "retrun2", "shop", "easy", "normal", "hard", "varyhard", "tutorial", "mup", "mdw", "mirinix", "privacy", "more_game" })
		{
			// The mup and mdw buttons animate the match object, and every other button drives
			// ui_anim. All fourteen buttons share the same labels, prize, rock_hd and rock_vhd.
			push_ui p = Button(n, n == "mup" || n == "mdw" ? m.gameObject : ui);
			p.com_anim = com;
			p.tittle_pl = pl;
			p.rank = rank;
			p.jsyou = jsyou;
			p.jhai = jhai;
			p.esyou = esyou;
			p.prize = prize;
			p.rock_hd = rock_hd;
			p.rock_vhd = rock_vhd;
		}
		// Ten objects, s_take1 to s_take10, all point at the one prize.
		for (int i = 1; i <= 10; i++) Add<prize_c>("s_take" + i).prize = prize;
		Add<sound_h_onof>("sound");
		Add<UISpriteLocalize>("localize");
	}

	static void Load()
	{
		Add<HamonLoadingScene>("HamonLoadingScene");
		ochi_load_ten t = Add<ochi_load_ten>("ochi_load_ten");
		t.ten1 = Obj("ten1");
		// Only ten1 starts active; ten2 and ten3 start hidden.
		t.ten2 = Obj("ten2", null, 0, 0, 0, null, false);
		t.ten3 = Obj("ten3", null, 0, 0, 0, null, false);
	}

	static void MainScene()
	{
		Add<Camera>(Obj("Main Camera", null, 0, 5, -12, "MainCamera"));
		Add<Camera>("Camera");
		Animator top = Anim("com_top");
		Add<cam_fal>(top.gameObject);
		top.AddEvent("sarve", 1.0f, "first_tap");
		foreach (string b in new[] { "fw", "fw_l", "fw_r", "tooi3", "tooi4", "fw_l_tooi3", "fw_r_tooi3", "fw_l_tooi4", "fw_r_tooi4" })
			top.AddEvent(b, 0.1f, "false_com_anim");

		// The table: two halves, the net, the floor and walls behind each side.
		Box("table_p", 0, 1.4f, -1.4f, 3.2f, 0.1f, 2.8f);
		// Each half is 3.2 wide and 2.8 deep and is centred at depth -1.4 or 1.4. The player's
		// half spans depth -2.8 to 0 and the opponent's 0 to 2.8, and the top face is at 1.4 + 0.1
		// / 2 = 1.45.
		Box("table_e", 0, 1.4f, 1.4f, 3.2f, 0.1f, 2.8f);
		// The net's top is at 1.4 + 0.18 / 2 = 1.49, just under the aim height of 1.5. Its width
		// of 3.6 overhangs each side of the 3.2 table by 0.2.
		Box("net", 0, 1.4f, 0, 3.6f, 0.18f, 0.04f);
		// The floor's top face is at height 0. The two floor halves meet at depth 0 and carry the
		// side tags pl and ene.
		Box("floor_p", 0, -0.5f, -20, 60, 1, 40, "pl");
		Box("floor_e", 0, -0.5f, 20, 60, 1, 40, "ene");
		// The walls stand at depth -14 and 14, 20 high, tagged by side like the floors.
		Box("wall_p", 0, 10, -14, 60, 20, 1, "pl");
		Box("wall_e", 0, 10, 14, 60, 20, 1, "ene");
		// Ray targets: the aim line on the opponent's half, and the walls at each side's depth.
		GameObject aim = Box("on_table_col", 0, 1.5f, 2, 20, 0.6f, 0.05f, "on_table_col", true).gameObject;
		// These two trigger planes sit at the depth where each side stands, ±3.7, spanning heights
		// 3 to 5, and start inactive.
		GameObject kabe_e = Box("col_h1_ene", 0, 4, 3.7f, 40, 2, 0.05f, "kabe_e", true, false).gameObject;
		GameObject kabe_p = Box("col_h1_pl", 0, 4, -3.7f, 40, 2, 0.05f, "kabe_p", true, false).gameObject;
		// The opponent's return targets on the player's half, six a row, and its serve targets.
		float[] xs = { -0.9f, -0.54f, -0.18f, 0.18f, 0.54f, 0.9f };
		// Four rows of six points, each tagged with its row name. Row r lies at depth -1.25 -
		// 0.3r, so rows 1 to 4 fall at -1.55, -1.85, -2.15 and -2.45, all inside the player's
		// half, and x stays within ±0.9 of the 3.2 wide table.
		for (int r = 1; r <= 4; r++)
			foreach (float x in xs) Obj("pos" + r, null, x, 1.5f, -1.25f - 0.3f * r, "pos" + r);
		// Two points share the name and tag save_pos, at x -0.5 and 0.5.
		Obj("save_pos", null, -0.5f, 1.5f, -1.7f, "save_pos");
		Obj("save_pos", null, 0.5f, 1.5f, -1.7f, "save_pos");

		tt_main tt = Add<tt_main>("tt_main");
		tt.h0 = Obj("h0");
		// h1 sits at height 3 over the net, and h0 at the origin.
		tt.h1 = Obj("h1", null, 0, 3, 0);
		tt.ene_b_pos_s = Obj("ene_b_pos_s", null, 0, 0, 3.7f);
		tt.ene_b_pos_b = Obj("ene_b_pos_b", null, 0, 0, 7);
		tt.on_table_col = aim;
		tt.col_h1_pl = kabe_p;
		tt.col_h1_ene = kabe_e;
		tt.match = Anim("match").gameObject;
		tt.match.SetActive(false);
		tt.deuce = Anim("deuce").gameObject;
		tt.deuce.SetActive(false);
		tt.ball = Ball();
		tt.player_m = Player();
		tt.ene_m00 = Enemy();
		// Every field named ene_m followed by two digits gets the same enemy prefab, so whichever
		// one the scripts pick, the same opponent is cloned.
		foreach (FieldInfo f in typeof(tt_main).GetFields().Where(f => Regex.IsMatch(f.Name, "^ene_m\\d\\d$"))) f.SetValue(tt, tt.ene_m00);
		// The tutorial panels with their buttons.
		foreach (var p in new[] { new[] { "tuto_s", "tuto_s_ok" }, new[] { "tuto_s25", "tuto_s_ok25" }, new[] { "tuto_s2", "tuto_s_ok2" }, new[] { "tuto_s3", "tuto_s_ok3", "tuto_s_ok4" } })
		{
			GameObject panel = Obj(p[0], null, 0, 0, 0, null, false);
			// The first entry names the panel and the rest its buttons, each a tuto_s linked back
			// to tt. Each panel name has to be a public field of tt_main, since GetField returns
			// null otherwise and SetValue then throws.
			typeof(tt_main).GetField(p[0]).SetValue(tt, panel);
			foreach (string b in p.Skip(1)) Add<tuto_s>(b, panel.transform).tt_main = tt;
		}
		GameObject swipeParent = Obj("tuto_swipe");
		// The swipe hint's parent is scaled by 1.5, and tuto_swipe1 below it starts hidden.
		swipeParent.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		tt.tuto_swipe1 = Obj("tuto_swipe1", swipeParent.transform, 0, 0, 0, null, false);
		Add<swipe>(tt.tuto_swipe1).tt_main = tt;
		// Pause: the panel holds resume and back to the title.
		GameObject pose = Obj("pose_panel", null, 0, 0, 0, null, false);
		push_ui pb = Button("pose", pose);
		// pose_r and pose_h are children of the hidden pause panel, so they start hidden with it.
		// pose_r keeps a link to the pose button.
		Button("pose_r", pose, pose.transform).push_ui_i = pb;
		Button("pose_h", pose, pose.transform);
		hukidashi h = Add<hukidashi>("hukidashi");
		Add<UISprite>(h.gameObject);
		hitu_gage hg = Add<hitu_gage>("hitu_gage");
		hg.sprite = Add<UISprite>(hg.gameObject);
		hg.tt_main = tt;
		g_point gp = Add<g_point>("g_point");
		gp.poui = Obj("poui");
		UIViewport v = Add<UIViewport>(Add<Camera>(Obj("viewport")).gameObject);
		// The viewport's corners sit at (-3, 4) and (3, 1).
		v.topLeft = Obj("view_tl", null, -3, 4, 0).transform;
		v.bottomRight = Obj("view_br", null, 3, 1, 0).transform;
	}

	static GameObject Ball()
	{
		GameObject b = Host.Prefab(Obj("ball", null, 0, 0, 0, "ball"));
		Add<Rigidbody>(b).isKinematic = true;
		// With a radius of 0.05 on the table top at 1.45, a resting ball's centre is at 1.5, the
		// aim height. The body is kinematic, and the ball is a prefab that is cloned for play.
		Add<SphereCollider>(b).radius = 0.05f;
		ball_s s = Add<ball_s>(b);
		s.hit_se = Sound("ball_hit_se");
		return b;
	}

	static GameObject Gauge(string name)
	{
		GameObject g = Host.Prefab(Obj(name, null, 0, 0, 0, null, false));
		// The gauge prefab starts inactive at scale 0.002; tamaru and tuto_yaji inside it also
		// start hidden.
		g.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
		Add<UISlider>(g);
		sp_ui u = Add<sp_ui>(g);
		u.sp_label = Add<UILabel>("sp_label", g.transform);
		u.tamaru = Obj("tamaru", g.transform, 0, 0, 0, null, false);
		u.tamaru_d = Obj("tamaru_d", g.transform);
		u.sp_labelg = Obj("sp_labelg", g.transform);
		u.tuto_yaji = Obj("tuto_yaji", g.transform, 0, 0, 0, null, false);
		Add<tuto_yaji>(u.tuto_yaji);
		return g;
	}

	static GameObject Player()
	{
		// The player prefab stands at depth -3.7, and its helper points are placed relative to it.
		GameObject p = Host.Prefab(Obj("player", null, 0, 0, -3.7f));
		pl_mot m = Add<pl_mot>(p);
		m.localmove = Add<localmove>("local", p.transform);
		GameObject model = Obj("model", m.localmove.transform, 0, 0, 0, "p_model");
		m.pol_model = model;
		m.pl_anim = Add<Animator>(model);
		m.syatu = Obj("syatu", model.transform, 0, 1.5f, 0);
		Add<Renderer>(m.syatu);
		Add<kotei>(Obj("kage", p.transform)).koshi = model;
		m.s_pos = Obj("s_pos", p.transform, 0.3f, 2.0f, 0.3f);
		// The serve points step down in height: 4.5, 3.0, 2.7, 2.4, 1.9 and 1.5.
		m.serve_pos1 = Obj("serve_pos1", p.transform, 0, 4.5f, 0);
		m.serve_pos_best1 = Obj("serve_pos_best1", p.transform, 0, 3.0f, 0);
		m.serve_pos_best = Obj("serve_pos_best", p.transform, 0, 2.7f, 0);
		m.serve_pos_best2 = Obj("serve_pos_best2", p.transform, 0, 2.4f, 0);
		m.serve_pos2 = Obj("serve_pos2", p.transform, 0, 1.9f, 0);
		m.serve_all = Obj("serve_all", p.transform, 0, 1.5f, 0);
		m.kaiten_oya = Obj("kaiten_oya", p.transform, 0, 1.5f, 0);
		// kaiten_oya is 1.5 up, and kaiten_child is 5.7 ahead of it. With no rotation, from the
		// player's depth -3.7 it lands at depth 2.0, the aim plane's depth, while kaiten_child3 at
		// 2.5 lands at -1.2 on the player's half.
		m.kaiten_child = Obj("kaiten_child", m.kaiten_oya.transform, 0, 0, 5.7f);
		m.kaiten_child3 = Obj("kaiten_child3", m.kaiten_oya.transform, 0, 0, 2.5f);
		m.atk_pos1 = Obj("atk_pos1", p.transform, 0, 2, 2.0f);
		m.atk_pos2 = Obj("atk_pos2", p.transform, 0, 2, 1.2f);
		// The attack points are 2 high at forward offsets 2.0, 1.2, 0.4 and -0.4, spaced 0.8
		// apart.
		m.atk_pos3 = Obj("atk_pos3", p.transform, 0, 2, 0.4f);
		m.atk_pos4 = Obj("atk_pos4", p.transform, 0, 2, -0.4f);
		m.pl_sp_p = Obj("pl_sp_p", p.transform, 0, 3, 0);
		m.hip_p = Obj("hip_p", p.transform, 0, 1, 0);
		m.pl_sp = Gauge("pl_sp");
		return p;
	}

	static GameObject Enemy()
	{
		GameObject e = Host.Prefab(Obj("enemy", null, 0, 0, 3.7f));
		ene_mot m = Add<ene_mot>(e);
		m.localmove = Add<localmove>("local", e.transform);
		GameObject model = Obj("model", m.localmove.transform, 0, 0, 0, "e_model");
		m.pol_model = model;
		m.pl_anim = Add<Animator>(model);
		pl_mot2 look = Add<pl_mot2>(model);
		look.syatu = Obj("syatu", model.transform, 0, 1.5f, 0);
		look.pantu = Obj("pantu", model.transform, 0, 1, 0);
		Add<Renderer>(look.syatu);
		Add<Renderer>(look.pantu);
		look.pantu_m = Enumerable.Range(1, 5).Select(i => new Material("pantu_m" + i)).ToArray();
		// The enemy stands at depth 3.7, so negative depth offsets here point toward the player's
		// side.
		m.s_pos = Obj("s_pos", e.transform, 0.4f, 2.0f, -0.5f);
		m.atk_pos = Obj("atk_pos", e.transform, 0, 2.0f, -0.9f);
		m.ene_sp_p = Obj("ene_sp_p", e.transform, 0, 3, 0);
		m.ene_sp = Gauge("ene_sp");
		BoxCollider body = Add<BoxCollider>(Obj("ene_s", e.transform));
		// The trigger body covers local heights 1.0 to 2.6 (centre 1.8, size 1.6), is 0.6 wide and
		// 0.4 deep, and its ene_s links back to ene_mot.
		body.center = new Vector3(0, 1.8f, 0);
		body.size = new Vector3(0.6f, 1.6f, 0.4f);
		body.isTrigger = true;
		Add<ene_s>(body.gameObject).ene_mot = m;
		return e;
	}

	static void Result()
	{
		result r = Add<result>("result");
		r.rank_anim = Anim("rank_anim").gameObject;
		// next, all and kosu start hidden. The tittle button sits under all, and kosu_ok sits
		// under kosu with a link back to the result script.
		r.next = Obj("next", null, 0, 0, 0, null, false);
		r.all = Obj("all", null, 0, 0, 0, null, false);
		Add<push_ui>(r.next);
		Add<push_ui>(Obj("tittle", r.all.transform));
		r.kosu = Obj("kosu", null, 0, 0, 0, null, false);
		push_ui ok = Button("kosu_ok", Anim("kosu_anim").gameObject, r.kosu.transform);
		ok.result = r;
	}
}
