// The tests' harness: a fresh data folder and a fresh host session for each test, run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class HostTest : IDisposable
    {
        protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Log = new List<string>();
        Session session;

        protected HostTest()
        {
            Directory.CreateDirectory(Data);
            Environment.SetEnvironmentVariable("GAME_DATA", Data);
        }

        protected Session Start()
        {
            StandIn.Engine.Reset();
            GameStatics.Reset();
            return session = new Session(Log.Add);
        }

        /// <summary>A second start of the program on the same data folder.</summary>
        protected void Restart() => Start();

        protected string Run(params string[] commands)
        {
            session ??= Start();
            foreach (var c in commands) session.Do(c);
            return session.Look();
        }

        protected string SavePath(string file) => Path.Combine(Data, file);

        /// <summary>The first object of that name, active or not.</summary>
        protected static UnityEngine.GameObject Find(string name) => StandIn.Engine.Objects().First(g => g.name == name);

        protected GameStart.GameData Save() => UnityEngine.JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(SavePath("save.json")));

        /// <summary>Starts the game, changes the save as an earlier session would have left it (with its hash), starts again.</summary>
        protected void EditSave(Action<GameStart.GameData> change)
        {
            Run();
            var data = Save();
            change(data);
            File.WriteAllText(SavePath("save.json"), UnityEngine.JsonUtility.ToJson(data));
            GameStart.xieHash();
            Restart();
        }

        public void Dispose()
        {
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }
}

namespace Game.Tests
{
    /// <summary>Puts every static field of the game's classes back as a new process has them.</summary>
    internal static class GameStatics
    {
        internal static void Reset()
        {
            const System.Reflection.BindingFlags S = System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            foreach (var t in typeof(GameStart).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                foreach (var f in t.GetFields(S))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (t.TypeInitializer != null) RunAgain(t.TypeInitializer);
            }
        }

        // Reflection's Invoke of a type initializer that has run does nothing; a call in IL runs it again.
        static void RunAgain(System.Reflection.ConstructorInfo cctor)
        {
            var call = new System.Reflection.Emit.DynamicMethod("cctor", null, Type.EmptyTypes, cctor.Module, true);
            var il = call.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Call, cctor);
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            call.Invoke(null, null);
        }
    }
}
