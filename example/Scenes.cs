// The build list: each scene built in code from the game's scripts and wired as the engine's editor
// would wire it (objects, names, tags, layers, children, fields, button listeners and the quiz data).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Experimental.VFX;
using UnityEngine.UI;

public static class Scenes
{
    public const int GroundLayer = 8;
    public static readonly Action[] buildList = { Menu, Lab, End, ThirdPerson };

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Slider Bar(string name, Transform parent)
    {
        Slider bar = Make(name, parent).AddComponent<Slider>();
        bar.value = 1;
        return bar;
    }

    static Button MakeButton(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        Label("Label", go.transform, name);
        return button;
    }

    // Sets a serialized field, a private one too, as a scene file does.
    static void Set(object target, string field, object value)
    {
        FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        info.SetValue(target, value is string name && info.FieldType.IsEnum ? Enum.Parse(info.FieldType, name) : value);
    }

    static void Floor()
    {
        GameObject floor = Make("Floor", null, 0, -0.5f, 0);
        floor.layer = GroundLayer;
        floor.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
    }

    public static void Menu()
    {
        MenuManager menu = Make("Menu Manager").AddComponent<MenuManager>();
        menu.creditsPanel = Make("Credits Panel");
        Label("Credits Text", menu.creditsPanel.transform, "A fire-safety training game");
        MakeButton("Play", null, menu.PlayGame);
        MakeButton("Credits", null, menu.ToggleCredits);
        MakeButton("Quit", null, menu.QuitGame);
    }

    public static void End()
    {
        EndManager end = Make("End Manager").AddComponent<EndManager>();
        end.gradeText = Label("Grade", null, "");
        MakeButton("Restart", null, end.RestartGame);
        MakeButton("Menu", null, end.ReturnToMenu);
    }

    // The lab: the player starts at (0, 1, 0) facing +z (north) on a 40 by 40 floor.
    public static void Lab()
    {
        Floor();
        Transform hud = Make("HUD").transform;
        Slider health = Bar("Health", hud), oxygen = Bar("Oxygen", hud);
        GameObject pressE = Label("Press E To Interact", hud, "Press E to pick up").gameObject;
        GameObject pressH = Label("Press H To Holster", hud, "Press H to holster, 1 to draw").gameObject;
        GameObject crosshair = Label("Crosshair", hud, "+").gameObject;
        crosshair.SetActive(false);

        AudioManager audio = Make("Audio Manager").AddComponent<AudioManager>();
        audio.sources = new[] { "Right Answer", "Spray", "Footsteps", "Wrong Answer" }
            .Select(source => Make(source, audio.transform).AddComponent<AudioSource>()).ToArray();

        Make("Score Manager").AddComponent<ScoreManager>().tag = "ScoreManager";
        QuestionManager quiz = Quiz(audio);
        TimeManager timer = Make("Time Manager").AddComponent<TimeManager>();
        timer.timerCanvas = Make("Timer Canvas");
        timer.timerText = Label("Timer", timer.timerCanvas.transform, "");
        PauseManager pause = Make("Pause Manager").AddComponent<PauseManager>();
        pause.tag = "PauseManager";
        pause.pauseCanvas = Make("Pause Canvas");
        MakeButton("Resume", pause.pauseCanvas.transform, pause.ResumeGame);
        MakeButton("Restart", pause.pauseCanvas.transform, pause.RestartGame);
        MakeButton("Menu", pause.pauseCanvas.transform, pause.ReturnToMenu);
        pause.questionCanvas = quiz.questionCanvas;

        GameObject player = Make("Player", null, 0, 1, 0);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        GameObject camera = Make("Main Camera", player.transform, 0, 0.6f, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().playerTransform = player.transform;
        HealthSystem healthSystem = Make("Health System", player.transform).AddComponent<HealthSystem>();
        healthSystem.health = health;
        healthSystem.oxygen = oxygen;
        healthSystem.timeToWait = 3;
        healthSystem.minOxygenLevel = 0.2f;
        Transform feet = Make("Ground Check", player.transform, 0, -1, 0).transform;
        GameObject weapons = Make("Weapons", player.transform, 0.3f, -0.2f, 0.5f);
        FireExtinguisher held = Extinguisher(weapons.transform, 0, 0, 0);
        held.audioManager = audio;
        held.crosshair = crosshair;
        weapons.AddComponent<Weapons>().fireExtinguisher = held.gameObject;
        Weapon weapon = weapons.AddComponent<Weapon>();

        PlayerController controller = player.AddComponent<PlayerController>();
        controller.jumpCollider = feet;
        controller.groundObjects = 1 << GroundLayer;
        controller.audioManager = audio;
        controller.healthSystem = healthSystem;
        player.AddComponent<PlayerCollision>().questionManager = quiz;
        TargetingSystem targeting = player.AddComponent<TargetingSystem>();
        Set(targeting, "max_distance", 3f);
        Set(targeting, "secondsToWait", 2f);
        Set(targeting, "playerWeapon", weapon);
        PlayerHelper helper = player.AddComponent<PlayerHelper>();
        helper.pressEToInteract = pressE;
        helper.pressHToHolster = pressH;

        GameObject pickup = Extinguisher(Make("Pickups").transform, 0, 1.6f, 1.5f).gameObject;
        pickup.tag = "Interactable";
        pickup.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 0.3f);
        pickup.AddComponent<Pickup>().pickup = new Interactible(true, player, Interactible.InteractionType.Carry);

        Fire("Smoke", -5, 0, held);
        Fire("Fire", 0, 7, held);
        Fire("FireAndSmoke", 5, 0, held);
        Trigger<SetQuestionTrigger>("Fixed Question", -4, quiz).questionIndex = 0;
        RandomQuestionTrigger chain = Trigger<RandomQuestionTrigger>("Random Questions", -8, quiz);
        chain.questions = 3;
        chain.sceneIndex = 2;

        GameObject drawer = Make("Drawer", null, 8, 0.5f, 8);
        drawer.AddComponent<Animator>();
        drawer.AddComponent<OpenDrawer>();
    }

    // The extinguisher as its prefab holds it: a halo, and child 0, the nozzle, whose box is the spray
    // (its local y axis points forward).
    static FireExtinguisher Extinguisher(Transform parent, float x, float y, float z)
    {
        GameObject body = Make("Fire Extinguisher", parent, x, y, z);
        body.AddComponent<Halo>();
        GameObject nozzle = Make("Extinguisher", body.transform, 0, 0, 0.5f);
        nozzle.transform.localRotation = Quaternion.Euler(90, 0, 0);
        nozzle.AddComponent<VisualEffect>();
        BoxCollider spray = nozzle.AddComponent<BoxCollider>();
        spray.center = new Vector3(0, 1.5f, 0);
        spray.enabled = false;
        FireExtinguisher extinguisher = body.AddComponent<FireExtinguisher>();
        Set(extinguisher, "cameraZoomValue", 30f);
        return extinguisher;
    }

    static void Fire(string type, float x, float z, FireExtinguisher extinguisher)
    {
        GameObject fire = Make(type, null, x, 1, z);
        fire.AddComponent<VisualEffect>();
        BoxCollider area = fire.AddComponent<BoxCollider>();
        area.isTrigger = true;
        area.size = new Vector3(2, 2, 2);
        Make("Flames", fire.transform);
        Slider bar = Bar(type + " Health", fire.transform);
        FireSystem system = fire.AddComponent<FireSystem>();
        Set(system, "fireExtinguisher", extinguisher);
        Set(system, "fireType", type);
        Set(system, "healthObject", bar.gameObject);
        Set(system, "healthSlider", bar);
    }

    // A wall across the path south of the start that asks when the player walks into it.
    static T Trigger<T>(string name, float z, QuestionManager quiz) where T : QuestionTrigger, new()
    {
        GameObject wall = Make(name, null, 0, 1, z);
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 2, 0.5f);
        T trigger = wall.AddComponent<T>();
        trigger.questionManager = quiz;
        return trigger;
    }

    static QuestionManager Quiz(AudioManager audio)
    {
        QuestionManager quiz = Make("Question Manager").AddComponent<QuestionManager>();
        quiz.tag = "QuestionManager";
        quiz.audioManager = audio;
        quiz.questionCanvas = Make("Question Canvas");
        Transform canvas = quiz.questionCanvas.transform;
        quiz.questionPanel = Make("Question Panel", canvas);
        quiz.questionText = Label("Question", quiz.questionPanel.transform, "");
        quiz.scoreText = Label("Score", canvas, "");
        for (int i = 0; i < 4; i++)
        {
            int answer = i;
            Button button = MakeButton("Answer " + i, quiz.questionPanel.transform, () => quiz.CheckAnswer(answer));
            quiz.answerButtons[i] = button.gameObject;
            quiz.answersText[i] = button.transform.GetChild(0).GetComponent<Text>();
        }
        for (int i = 0; i < 3; i++)
            quiz.strikeIcons[i] = Make("Strike " + (i + 1), quiz.questionPanel.transform).AddComponent<Image>();
        quiz.strikeOnSprite = new Sprite { name = "on" };
        quiz.strikeOffSprite = new Sprite { name = "off" };
        quiz.continuePanel = Make("Continue Panel", canvas);
        MakeButton("Continue", quiz.continuePanel.transform, quiz.ContinueGame);
        quiz.losePanel = Make("Lose Panel", canvas);
        quiz.gradeText = Label("Grade", quiz.losePanel.transform, "");
        MakeButton("Retry", quiz.losePanel.transform, quiz.RetryGame);
        MakeButton("Menu", quiz.losePanel.transform, quiz.ReturnToMenu);
        quiz.continuePanel.SetActive(false);
        quiz.losePanel.SetActive(false);

        quiz.fixedQuestions = new[]
        {
            Ask("Which extinguisher is safe on an electrical fire?", 2, "Water", "Foam", "Carbon dioxide", "Wet chemical"),
        };
        quiz.randomQuestions = new[]
        {
            Ask("What do you do first when you find a fire?", 0, "Raise the alarm", "Open the windows", "Finish your work", "Hide"),
            Ask("Where do you aim an extinguisher?", 1, "At the flames", "At the base of the fire", "At the ceiling", "Above the smoke"),
            Ask("How do you move through smoke?", 3, "Run upright", "Walk backwards", "Hold your breath and sprint", "Stay low"),
            Ask("What should you never use in a fire?", 2, "The stairs", "A fire exit", "The lift", "A fire blanket"),
            Ask("What puts out a burning pan of oil?", 1, "Water", "A fire blanket", "A wet towel", "Blowing on it"),
        };
        return quiz;
    }

    static Question Ask(string question, int correctAnswer, params string[] answers)
    {
        return new Question { question = question, correctAnswer = correctAnswer, answers = answers };
    }

    // Scene 3 tests the third-person body and the extinguisher's tilt on their own.
    public static void ThirdPerson()
    {
        Floor();
        GameObject body = Make("Player", null, 0, 1, 0);
        body.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        body.AddComponent<Animator>();
        body.AddComponent<Rigidbody>();
        PlayerControl control = body.AddComponent<PlayerControl>();
        control.NormalSpeed = 3;
        control.RunningSpeed = 6;
        control.JumpHeight = 300;
        control.disToGround = 1.1f;
        Transform target = Make("Camera Target", body.transform, 0, 1.5f, 0).transform;
        GameObject camera = Make("Main Camera", target, 0, 0, -4);
        CameraControl look = camera.AddComponent<CameraControl>();
        look.RotationSpeed = 1;
        look.Target = target;
        look.Player = body.transform;
        FireExtinguisher lab = Extinguisher(null, 2, 1, 2);
        lab.playerCamera = camera.AddComponent<Camera>();
        lab.gameObject.AddComponent<LabTest>();
    }
}
