// The start: builds the viewer's main objects in code, as a scene would hold them, then plays the
// host's part: it presses the topic button, steps frames while the meridian flow runs and sends
// one drag to the camera.
using System;
using UnityEngine;

static class Program
{
	static GameObject Make(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static UILabel Label(string name, Transform panel)
	{
		return Make(name, panel).AddComponent<UILabel>();
	}

	static void Main()
	{
		var scene = new GameObject("Scene");
		scene.SetActive(false);
		Transform root = scene.transform;

		// The camera rig: two cameras, the first tagged MainCamera, and the orbit around a target.
		var mainCamera = Make("Main Camera", root);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		Make("UI Camera", root).AddComponent<Camera>();
		var rig = Make("CameraRig", root);
		var touch = rig.AddComponent<TouchControl>();
		touch.CameraTarget = Make("Target", root).transform;
		touch.OrbitObj = Make("OrbitObj", root).transform;
		touch.CameraOrbit = mainCamera.transform;
		touch.MaxZoom = 10;

		// The info popup with its Korean, English and original text panels.
		var popup = Make("ContentPopup", root);
		popup.AddComponent<PopupControl>();
		var korPanel = Make("KorPanel", popup.transform);
		korPanel.AddComponent<UIPanel>();
		var engPanel = Make("EngPanel", popup.transform);
		engPanel.AddComponent<UIPanel>();
		var oriPanel = Make("OriginPanel", popup.transform);
		oriPanel.AddComponent<UIPanel>();

		// The topic button and its three texts, each in '$'-separated pieces.
		var button = Make("12pm_Btn", root);
		var topic = button.AddComponent<Select12pm>();
		topic.TextKor = new TextAsset("폐경은 중초에서 시작하여 $아래로 대장에 이어지고 $엄지 끝에서 끝난다.");
		topic.TextEng = new TextAsset("The lung meridian rises in the middle burner, $runs down to join the large intestine $and ends at the tip of the thumb.");
		topic.TextOrigin = new TextAsset("肺手太陰之脈，起於中焦，$下絡大腸，$出其端。");
		topic.KorBlack = Label("KorBlack", korPanel.transform);
		topic.KorRed = Label("KorRed", korPanel.transform);
		topic.EngBlack = Label("EngBlack", engPanel.transform);
		topic.EngRed = Label("EngRed", engPanel.transform);
		topic.OriginBlack = Label("OriginBlack", oriPanel.transform);
		topic.OriginRed = Label("OriginRed", oriPanel.transform);
		topic.Subtitle1 = Make("Subtitle1", root);
		topic.Subtitle1.AddComponent<UISprite>();
		topic.Subtitle2 = Make("Subtitle2", root);
		topic.Subtitle2.AddComponent<UISprite>();
		topic.SubtitleName = "_lung_";

		// The meridian's line: a trail of points "0".."4", one flow part and the flow's manager.
		var line = Make("Line_12pm", root);
		line.SetActive(false);
		topic.line = line;
		var trail = Make("TrailLine", line.transform);
		for (int i = 0; i < 5; i++)
			Make(i.ToString(), trail.transform).transform.localPosition = new Vector3(i * 10, 100 - i * 20, 0);
		var marker = Make("Part1", line.transform);
		marker.AddComponent<TrailRenderer>();
		var part = marker.AddComponent<InnerEffect>();
		part.TrailLine = trail.transform;
		part.SelectBtn = topic;
		part.StartPart = true;
		part.speed = 0.1f;
		part.WPspot = new[]
		{
			new WayPointSpot { WayPointSpotNo = 1, TextNo = "1" },
			new WayPointSpot { WayPointSpotNo = 2, TextNo = "2" },
			new WayPointSpot { WayPointSpotNo = 4, TextNo = "3" },
		};
		var flow = Make("Flow", line.transform);
		part.TweenManager = flow;
		flow.AddComponent<WaypointMove>().TweenParts = new[] { part };

		scene.SetActive(true);
		EngineLoop.Step();

		topic.Set12pm();
		Console.WriteLine("Topic pressed: " + topic.EngBlack.text);
		int reached = -1;
		string shown = "";
		for (int frame = 0; frame < 200; frame++)
		{
			if (part.currentWaypoint - 1 != reached)
			{
				reached = part.currentWaypoint - 1;
				Console.WriteLine("Flow at waypoint " + reached + ", marker at " + marker.transform.position);
			}
			if (topic.EngRed.text != shown)
			{
				string piece = topic.EngRed.text.Substring(shown.Length);
				shown = topic.EngRed.text;
				Console.WriteLine("  text appended: \"" + piece + "\"");
			}
			EngineLoop.Step();
		}

		rig.SendMessage("OnDrag", new DragGesture { Position = new Vector2(200, 300), DeltaMove = new Vector2(100, 10) });
		Vector3 turned = mainCamera.transform.rotation.eulerAngles;
		Console.WriteLine("After a drag of 100 pixels to the right the camera's rotation is (" + turned.x.ToString("0.00") + ", " + turned.y.ToString("0.00") + ", " + turned.z.ToString("0.00") + ")");
	}
}
