// The scenes, built in code as Unity builds them from the scene files, each field set as the inspector
// would set it. Textures and sounds are blank placeholders. The kitchen is seen from above: every camera
// stands at height 10 looking down, so a screen pixel (px, py) of Main Camera is the world point
// ((px - 400) / 100, (py - 300) / 100) on the floor plan.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Scenes
{
    internal static void Register()
    {
        // The key is the name a scene command passes, so the kitchen is loaded with "scene
        // FryingPanScene2".
        SceneManager.scenes["Intro"] = Intro;
        SceneManager.scenes["Story"] = Story;
        SceneManager.scenes["FryingPanScene2"] = Kitchen;
        SceneManager.scenes["Final"] = Final;
    }

    static void Intro()
    {
        new GameObject("Title").AddComponent<image>();
        new GameObject("StartButton").AddComponent<LoadGame>();
    }

    static void Story()
    {
        GameObject story = new GameObject("StoryText");
        story.AddComponent<Text>();
        TypingText typing = story.AddComponent<TypingText>();
        typing.fullText = "A customer waits. Cook!";
        typing.delaytime = 0.5f;
        new GameObject("StoryTransition").AddComponent<StoryTransition>();
    }

    static void Final()
    {
        GameObject score = new GameObject("FinalScore");
        score.AddComponent<Text>();
        score.AddComponent<FinalScore>();
        new GameObject("PlayAgainButton").AddComponent<LoadIntro>();
    }

    static void Kitchen()
    {
        // Camera.main gives the first enabled camera tagged MainCamera in creation order, so this
        // camera is created first and is the main one while the station cameras stay disabled.
        View("Main Camera", 0, 0);
        // The station cameras are tagged MainCamera too, so Camera.main returns one of them once
        // it is enabled and Main Camera is disabled; while Main Camera is still enabled, it comes
        // first and wins.
        StationCamera("CuttingCamera", -2, 0);
        StationCamera("PanCamera", 2, -1);
        // At height 10 the Player's unit box is level with the station cameras' unit trigger
        // boxes, so moving the Player to a camera's X and Z brings the two boxes together.
        GameObject player = Put(new GameObject("Player"), 0, 10, 3.5f);
        player.AddComponent<BoxCollider>();
        player.AddComponent<IntegrationController>();

        GameObject grabber = Put(new GameObject("Grabber"), 0, 1, 0);
        FollowMouse follow = grabber.AddComponent<FollowMouse>();
        follow.gameObjectTransform = grabber.transform;
        // The camera stands at height 10 and looks straight down, so a depth of 9 along its
        // forward ends at height 1, where the grabber starts.
        follow.distance = 9;

        // The cutting row: knife, cube and cylinder along X at Z 1.5.
        GameObject knife = Box("Knife", -3.6f, 0.5f, 1.5f, 0.1f, 0.2f, 1);
        knife.AddComponent<Rigidbody>().isKinematic = true;
        knife.AddComponent<DragObjectReturnToOrigin>();
        knife.AddComponent<KnifeCollision>();
        // The cube lies under screen pixel (150, 450), because (150 - 400) / 100 = -2.5 and (450 -
        // 300) / 100 = 1.5.
        GameObject cube = Veggie(Box("CubeVeggie", -2.5f, 0.5f, 1.5f, 1, 1, 1), "Cuttable", grabber);
        GameObject cylinder = Put(GameObject.CreatePrimitive(PrimitiveType.Cylinder), -0.5f, 0.5f, 1.5f, "CylinderVeggie");
        // The cylinder's mesh is 2 high along its own Y axis. A 90 degree turn about Z lays that
        // axis along X, so the cylinder spans X -1.5 to 0.5 with a 0.5 diameter.
        cylinder.transform.eulerAngles = new Vector3(0, 0, 90);
        cylinder.transform.localScale = new Vector3(0.5f, 1, 0.5f);
        Veggie(cylinder, "CuttableCylinder", grabber);
        // This veggie has no tag and no grabber link, and it is dragged through
        // DragVeggieWithMouse instead of DragObjectWithMouse.
        GameObject free = Box("Veggie", 1.5f, 0.5f, 1.5f, 0.5f, 0.5f, 0.5f);
        free.AddComponent<Rigidbody>();
        free.AddComponent<DragVeggieWithMouse>();

        GameObject manager = new GameObject("CuttingManager");
        manager.AddComponent<AudioSource>();
        CuttingManager cutting = manager.AddComponent<CuttingManager>();
        cutting.cubeVeggie = cube;
        cutting.cylinderVeggie = cylinder;
        cutting.UIScoreCubeVeggie = new GameObject("CubeSlicesLabel").AddComponent<Text>();
        cutting.UIScoreCylinderVeggie = new GameObject("CylinderSlicesLabel").AddComponent<Text>();
        cutting.chop2 = new AudioClip("chop2");
        cutting.chop3 = new AudioClip("chop3");
        cutting.chopBlock = new AudioClip("chopBlock");
        cutting.knifeSFX = new AudioClip("knifeSFX");

        // Box makes a cube primitive, which already carries a BoxCollider, so Trigger finds one to
        // turn into a trigger.
        Trigger(Box("ScoreBox", -2.5f, 0.5f, -1.5f, 1, 1, 1)).AddComponent<ScoreBox>();
        Trigger(Box("Plate", 0, 0.5f, -1.5f, 1.2f, 0.1f, 1.2f)).AddComponent<ScoreCollector>();

        // The pan's pendulum is set up before the pan, so it aims before the pan cooks each frame.
        GameObject pan = Box("FryingPan", 2.2f, 0.5f, -1.2f, 1.8f, 0.1f, 1.8f);
        // The pan is turned half a turn about Y before its pivot and pendulum are placed, and both
        // are given world positions 1 and 2 above the pan's centre.
        pan.transform.eulerAngles = new Vector3(0, 180, 0);
        GameObject pivot = new GameObject("PendulumPivot");
        pivot.transform.SetParent(pan.transform);
        pivot.transform.position = new Vector3(2.2f, 1.5f, -1.2f);
        GameObject pendulum = new GameObject("Pendulum");
        pendulum.transform.SetParent(pivot.transform);
        pendulum.transform.position = new Vector3(2.2f, 2.5f, -1.2f);
        pendulum.AddComponent<FryingPendulumController>();
        pan.AddComponent<AudioSource>();
        pan.AddComponent<FryingPanController>();

        GameObject patty = Box("Patty", 2.2f, 0.63f, -1.2f, 0.6f, 0.2f, 0.6f);
        // The tag marks the patty as pan food, and its side triggers below get PanFood_Collider.
        patty.tag = "PanFood";
        patty.AddComponent<Rigidbody>();
        PanFoodController food = patty.AddComponent<PanFoodController>();
        food.texUncookedRef = new Texture2D(1, 1);
        food.texCookedRef = new Texture2D(1, 1);
        food.texDecalMap = new Texture2D(1, 1);
        food.panTran = pan.transform;
        patty.AddComponent<DragObjectWithMouse>().grabber = grabber.transform;
        // A thin trigger over each face, smaller than the face, so only the face the patty rests on touches.
        Vector3[] faces = { new Vector3(0, -0.5f, 0), new Vector3(0, 0.5f, 0), new Vector3(0.5f, 0, 0), new Vector3(-0.5f, 0, 0), new Vector3(0, 0, 0.5f), new Vector3(0, 0, -0.5f) };
        for (int id = 0; id < faces.Length; id++)
        {
            GameObject side = new GameObject("PattySide" + id);
            side.tag = "PanFood_Collider";
            side.transform.SetParent(patty.transform);
            side.transform.localPosition = faces[id];
            // Each trigger is 0.1 thick along its face's normal and narrower than the face across
            // it. For example id 2, the +X face, gets scale (0.1, 0.5, 0.8).
            side.transform.localScale = new Vector3(faces[id].x != 0 ? 0.1f : 0.8f, faces[id].y != 0 ? 0.1f : 0.5f, faces[id].z != 0 ? 0.1f : 0.8f);
            side.AddComponent<BoxCollider>().isTrigger = true;
            // SideID is the index into faces: 0 bottom, 1 top, 2 +X, 3 -X, 4 +Z, 5 -Z.
            side.AddComponent<PanFoodColliderController>().SideID = id;
        }

        GameObject customer = Put(new GameObject("Customer"), 3.4f, 0.5f, 2.4f);
        customer.AddComponent<AnimeBoy>();
        DialogPopUps dialog = customer.AddComponent<DialogPopUps>();
        // uiText is not public, so it is set through reflection, as the inspector would set a
        // serialized private field.
        typeof(DialogPopUps).GetField("uiText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, customer.AddComponent<Text>());
        // A popup interval is given as a minimum of 5 and a maximum of 10, with waitTime 3.
        dialog.dialogMinInterval = 5;
        dialog.dialogMaxInterval = 10;
        dialog.waitTime = 3;
        dialog.anime = customer.AddComponent<Animator>();

        GameObject door = Box("Door", 3.7f, 1, 0.8f, 0.2f, 2, 1);
        DoorOpen doorOpen = door.AddComponent<DoorOpen>();
        // The door script is given its own object as the door it moves.
        doorOpen.door = door;
        doorOpen.speed = 1;
        // The fridge door is an empty object with no collider, so mouse rays cannot hit it.
        Put(new GameObject("FridgeDoor"), 3.5f, 1, -2.6f).AddComponent<FridgeDoorController>();
    }

    static Camera View(string name, float x, float z)
    {
        GameObject o = Put(new GameObject(name), x, 10, z);
        o.tag = "MainCamera";
        // A 90 degree turn about X turns the camera's forward to (0, -1, 0) and its up to (0, 0,
        // 1). Screen right is then world +X and screen up is world +Z, so for Main Camera pixel
        // (400, 300) is the floor point (0, 0).
        o.transform.eulerAngles = new Vector3(90, 0, 0);
        return o.AddComponent<Camera>();
    }

    static void StationCamera(string name, float x, float z)
    {
        Camera cam = View(name, x, z);
        // The camera starts disabled, so it is not the main camera until something enables it.
        cam.enabled = false;
        cam.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // The trigger box lets the camera's object react to overlaps, and cam tells the collider
        // script which camera it belongs to.
        cam.gameObject.AddComponent<IntegrationCameraCollider>().cam = cam;
    }

    static GameObject Trigger(GameObject o)
    {
        // This needs an object that already has a BoxCollider; a plain new GameObject has none,
        // and GetComponent would give null.
        o.GetComponent<BoxCollider>().isTrigger = true;
        return o;
    }

    static GameObject Veggie(GameObject veggie, string tag, GameObject grabber)
    {
        veggie.tag = tag;
        veggie.AddComponent<Rigidbody>();
        veggie.AddComponent<DragObjectWithMouse>().grabber = grabber.transform;
        return veggie;
    }

    static GameObject Box(string name, float x, float y, float z, float sx, float sy, float sz)
    {
        GameObject o = Put(GameObject.CreatePrimitive(PrimitiveType.Cube), x, y, z, name);
        o.transform.localScale = new Vector3(sx, sy, sz);
        return o;
    }

    static GameObject Put(GameObject o, float x, float y, float z, string name = null)
    {
        // Without a name the object keeps the one it has, such as "Cube" or "Cylinder" for a
        // primitive.
        o.name = name ?? o.name;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }
}
