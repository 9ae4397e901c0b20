// Stand-in for a gamepad, a device this machine lacks: a virtual SDL game controller inside the
// game's own SDL. Started by DOTNET_STARTUP_HOOKS, it is driven by the keyboard of the game window;
// tests call VirtualGamePad directly. The game itself still reads only GamePad.GetState.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

public static class StartupHook
{
    public static void Initialize()
    {
        new Thread(VirtualGamePad.RunKeyboard) { IsBackground = true, Name = "VirtualGamePad" }.Start();
    }
}

public static unsafe class VirtualGamePad
{
    // SDL game controller button and axis numbers.
    public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, RightShoulder = 10;
    public const int LeftX = 0, LeftY = 1, LeftTrigger = 4, RightTrigger = 5;
    public const short Released = short.MinValue, FullyDown = short.MaxValue;

    const uint SDL_INIT_VIDEO = 0x20, SDL_INIT_JOYSTICK = 0x200, SDL_INIT_GAMECONTROLLER = 0x2000;
    const uint SDL_KEYDOWN = 0x300;
    const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;

    // SDL scancodes of the keys, and the button each presses.
    const int KeyA = 4, KeyB = 5, KeyX = 27, KeyY = 28, KeyReturn = 40, KeyEscape = 41, KeyBackspace = 42,
        KeySpace = 44, KeyRight = 79, KeyLeft = 80, KeyDown = 81, KeyUp = 82, KeyLeftShift = 225;
    static readonly (int key, int button)[] KeyButtons =
    {
        (KeyReturn, Start), (KeyBackspace, Back), (KeyEscape, Back), (KeyA, A), (KeyB, B), (KeyX, X), (KeyY, Y),
        (KeyLeftShift, RightShoulder),
    };

    /// <summary>
    /// A tap shorter than a frame is gone from the keyboard state before it is polled, so each
    /// key-down counts as held for this long.
    /// </summary>
    const long TapMilliseconds = 80;
    static readonly long[] lastKeyDown = new long[512];

    static delegate* unmanaged<uint, uint> wasInit;
    static delegate* unmanaged<int, int, int, int, int> attachVirtual;
    static delegate* unmanaged<int, IntPtr> open;
    static delegate* unmanaged<IntPtr, int, short, int> setAxis;
    static delegate* unmanaged<IntPtr, int, byte, int> setButton;
    static delegate* unmanaged<void> update;
    static delegate* unmanaged<int*, byte*> getKeyboardState;
    static delegate* unmanaged<delegate* unmanaged<IntPtr, byte*, int>, IntPtr, void> addEventWatch;
    static IntPtr joystick;

    /// <summary>
    /// Loads the very libSDL2 that MonoGame mapped into this process; another copy loaded by name
    /// would be a second SDL that MonoGame never sees. Returns false while none is mapped.
    /// </summary>
    static bool LoadSdl()
    {
        string path = File.ReadLines("/proc/self/maps").Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Last())
            .FirstOrDefault(file => Path.GetFileName(file).StartsWith("libSDL2-2.0.so"));
        if (path == null)
            return false;
        IntPtr sdl = NativeLibrary.Load(path);
        wasInit = (delegate* unmanaged<uint, uint>)NativeLibrary.GetExport(sdl, "SDL_WasInit");
        attachVirtual = (delegate* unmanaged<int, int, int, int, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickAttachVirtual");
        open = (delegate* unmanaged<int, IntPtr>)NativeLibrary.GetExport(sdl, "SDL_JoystickOpen");
        setAxis = (delegate* unmanaged<IntPtr, int, short, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualAxis");
        setButton = (delegate* unmanaged<IntPtr, int, byte, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualButton");
        update = (delegate* unmanaged<void>)NativeLibrary.GetExport(sdl, "SDL_JoystickUpdate");
        getKeyboardState = (delegate* unmanaged<int*, byte*>)NativeLibrary.GetExport(sdl, "SDL_GetKeyboardState");
        addEventWatch = (delegate* unmanaged<delegate* unmanaged<IntPtr, byte*, int>, IntPtr, void>)NativeLibrary.GetExport(sdl, "SDL_AddEventWatch");
        return true;
    }

    /// <summary>
    /// Plugs a new pad into the game's SDL, which must be initialised (the game constructed).
    /// A test attaches once per game, before its first frame.
    /// </summary>
    public static void Attach()
    {
        if (!LoadSdl())
            throw new InvalidOperationException("SDL is not loaded: construct the game first.");
        int index = attachVirtual(SDL_JOYSTICK_TYPE_GAMECONTROLLER, 6, 15, 0);
        joystick = open(index);
        if (index < 0 || joystick == IntPtr.Zero)
            throw new InvalidOperationException("SDL could not attach a virtual game controller.");
        SetAxis(LeftTrigger, Released);
        SetAxis(RightTrigger, Released);
    }

    public static void SetButton(int button, bool pressed)
    {
        setButton(joystick, button, pressed ? (byte)1 : (byte)0);
        update();
    }

    public static void SetAxis(int axis, short value)
    {
        setAxis(joystick, axis, value);
        update();
    }

    [UnmanagedCallersOnly]
    static int RememberKeyDown(IntPtr userData, byte* sdlEvent)
    {
        // SDL_KeyboardEvent: type at 0, keysym.scancode at 16.
        if (*(uint*)sdlEvent == SDL_KEYDOWN)
            Volatile.Write(ref lastKeyDown[*(int*)(sdlEvent + 16) & 511], Environment.TickCount64);
        return 1;
    }

    /// <summary>
    /// Waits for the game to start SDL, attaches the pad, then copies the keyboard onto it.
    /// </summary>
    internal static void RunKeyboard()
    {
        const uint needed = SDL_INIT_VIDEO | SDL_INIT_JOYSTICK | SDL_INIT_GAMECONTROLLER;
        while (!LoadSdl())
            Thread.Sleep(50);
        while (wasInit(needed) != needed)
            Thread.Sleep(50);
        Attach();
        addEventWatch(&RememberKeyDown, IntPtr.Zero);
        while (true)
        {
            byte* keys = getKeyboardState(null);
            long now = Environment.TickCount64;
            Func<int, bool> held = key => keys[key] != 0 || now - Volatile.Read(ref lastKeyDown[key]) < TapMilliseconds;
            foreach (int button in KeyButtons.Select(pair => pair.button).Distinct())
                setButton(joystick, button, KeyButtons.Any(pair => pair.button == button && held(pair.key)) ? (byte)1 : (byte)0);
            setAxis(joystick, LeftX, (short)((held(KeyRight) ? short.MaxValue : 0) - (held(KeyLeft) ? short.MaxValue : 0)));
            setAxis(joystick, LeftY, (short)((held(KeyDown) ? short.MaxValue : 0) - (held(KeyUp) ? short.MaxValue : 0)));
            setAxis(joystick, RightTrigger, held(KeySpace) ? FullyDown : Released);
            Thread.Sleep(5);
        }
    }
}
