// The start: plays the Unity player's part for the game. It installs the shipped data (data/) where the
// installed app keeps it, makes the objects the first scene holds, then runs frames through the Unity
// stand-in until the game quits or for the frames (N) or seconds (Ns) given: Start [N|Ns] [dataDir].
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class StartGame
{
    public static void Main(string[] args)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_HOST"))) Environment.SetEnvironmentVariable("GAME_HOST", "127.0.0.1:9590");
        string limit = args.Length > 0 ? args[0] : "20s";
        Install(args.Length > 1 ? args[1] : "data");
        Scene();
        int shown = -1;   // the screen's part: panelResLoading's bar as the first-run copy moves it, a line each tenth
        BigBundleCheckVersion.OnUncompressOver += p => { if (MainGame.instance.bigBundle.progressSlider != null && (int)(p * 10) != shown) Console.WriteLine("panelResLoading: " + (shown = (int)(p * 10)) * 10 + "%"); };
        var clock = Stopwatch.StartNew();
        for (int n = 0; !Host.QuitRequested; n++)
        {
            if (limit.EndsWith("s") ? clock.Elapsed.TotalSeconds >= double.Parse(limit.TrimEnd('s')) : n >= int.Parse(limit)) break;
            Host.Frame();
            int wait = (int)((n + 1) * Host.DeltaTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        Application.Quit();   // the player closing: OnApplicationQuit, PlayerPrefs saved
    }

    /// <summary>
    /// Installs the package as the big-bundle build ships it: under {dataPath}!/assets/ (what the game reads as
    /// jar:file://{dataPath}!/assets) each DataTabel/&lt;table&gt;.txt as a one-asset bundle, each folder
    /// &lt;Type&gt;/&lt;ext&gt;/&lt;Name&gt;/ as the bundle &lt;Type&gt;/&lt;ext&gt;/&lt;Name&gt;.u3d (a zip of its files) and the blank
    /// scene bundles under Scene/ as they are, all under Android/, with their index version.txt: the local version
    /// file's version line (its small version the package's stamp), then a line a bundle: its path under
    /// StreamingAssets/, md5, size and version. The game's first-run copy (BigBundleCheckVersion) puts them in the
    /// data folder. Resources go where Resources.Load reads them.
    /// </summary>
    public static void Install(string data)
    {
        string pkg = Application.dataPath + "!/assets/", android = GlobalAssetBundlePath.GetPlatform(RuntimePlatform.Android) + "/";
        if (Directory.Exists(pkg)) Directory.Delete(pkg, true);
        string[] head = File.ReadAllLines(Path.Combine(data, "version.txt"))[0].Split(',');
        var index = new StringBuilder();
        foreach (string f in Directory.GetFiles(Path.Combine(data, "DataTabel")))
            Put(pkg, android + "DataTabel/txt/" + Path.GetFileNameWithoutExtension(f) + ".u3d", File.ReadAllBytes(f), index, head[2]);
        foreach (string dir in Directory.GetDirectories(data, "*", SearchOption.AllDirectories))
        {
            string name = Path.GetRelativePath(data, dir).Replace('\\', '/');
            if (name.Split('/').Length != 3 || name.StartsWith("Resources/") || name.StartsWith("Scene/")) continue;
            var zip = new MemoryStream();
            using (var z = new ZipArchive(zip, ZipArchiveMode.Create, true))
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    z.CreateEntryFromFile(f, Path.GetRelativePath(dir, f).Replace('\\', '/'));
            Put(pkg, android + name + ".u3d", zip.ToArray(), index, head[2]);
        }
        foreach (string f in Directory.GetFiles(Path.Combine(data, "Scene"), "*.u3d", SearchOption.AllDirectories))   // blank scene bundles
            Put(pkg, android + Path.GetRelativePath(data, f).Replace('\\', '/'), File.ReadAllBytes(f), index, head[2]);
        head[2] = ulong.Parse(Util.md5(index.ToString()).Substring(0, 15), NumberStyles.HexNumber).ToString();   // a changed package copies again
        File.WriteAllText(pkg + Config.VERSION_FILE, string.Join(",", head) + "\r\n" + index);
        foreach (string f in Directory.GetFiles(Path.Combine(data, "Resources"), "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(Host.DataPath, Path.GetRelativePath(data, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to, true);
        }
    }

    static void Put(string pkg, string file, byte[] b, StringBuilder index, string version)
    {
        if (Config.isEncryption) b = EncryptionCode.enCode(b, 47);
        Directory.CreateDirectory(Path.GetDirectoryName(pkg + file));
        File.WriteAllBytes(pkg + file, b);
        index.Append("StreamingAssets/" + file + "," + Util.md5(b) + "," + b.Length + "," + version + "\r\n");
    }

    /// <summary>The first scene: the UI root with UIRoot and UIManager and its panel roots and StoryMask (its pictures blank), MainGame, _GlobalInstance, SdkManagers.</summary>
    public static void Scene()
    {
        var root = new GameObject("__UI Root");
        root.SetActive(false);
        root.AddComponent<UIRoot>();
        var ui = root.AddComponent<UIManager>();
        Func<string, GameObject> child = n => { var g = new GameObject(n); g.transform.parent = root.transform; return g; };
        ui._MainPanel = child("MainPanel"); ui._SecondPanel = child("SecondPanel"); ui._ThirdPanel = child("ThirdPanel");
        ui._FourthPanel = child("FourthPanel"); ui._FifthPanel = child("FifthPanel"); ui._GlobalPanel = child("GlobalPanel");
        ui.uiCamera = child("Camera").AddComponent<Camera>();
        ui.uiCamera.gameObject.AddComponent<UICamera>();
        ui.mask = child("StoryMask"); ui.mask.SetActive(false);
        var story = ui.mask.AddComponent<StoryMask>();
        Func<string, GameObject> part = n => { var g = new GameObject(n); g.transform.parent = ui.mask.transform; return g; };
        story.texture = part("Texture").AddComponent<UITexture>(); story.skipButton = part("Skip"); story.nextButton = part("Next");
        story.LableText = part("Label").AddComponent<UILabel>().gameObject; story.Lable1Text = part("Label1").AddComponent<UILabel>().gameObject;
        story.Lable2Text = part("Label2").AddComponent<UILabel>().gameObject;
        for (int i = 0; i < 8; i++) story.storyPicture.Add(new StoryMask.StoryMaskModle { m_picture = new Texture2D(1, 1) });   // its pictures, one a caption (40893-40900), blank
        var main = new GameObject("MainGame");
        main.SetActive(false);
        main.AddComponent<AudioSource>();
        var game = main.AddComponent<MainGame>();
        game._mUIRoot = root; game.isBigBundle = true;   // the big-bundle build: its first run copies the package
        var global = new GameObject("_GlobalInstance");
        global.AddComponent<AudioSource>();
        global.AddComponent<dontThisObj>();   // kept across level loads, as LoadScene needs it
        var sdk = new GameObject("SdkManagers");
        sdk.AddComponent<SdkManagers>();
        sdk.AddComponent<dontThisObj>();      // the SDK root, kept across level loads
        root.SetActive(true);
        main.SetActive(true);
    }
}
