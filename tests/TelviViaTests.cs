/*
 * Tests for telviVia components, whose behaviour is built from States holding Events holding
 * chains of plyBlocks. Each test assembles those in code, loads them into a fresh scene through
 * PruebaBlox.Blox beside a telviViaGlobal object, and then fires engine messages, frames or named
 * Custom events. It then checks variables, block values, BlockReturn results and logged errors.
 * BloxDe gives each block its own Custom event named by its index, so Correr(blox, "2") runs just
 * the third block. Val and Local wrap plain values into typed value blocks. Results are read back
 * through GetLocalVarValue, GetTempVarValue or a block's own value field after it ran.
 */
using System;
using System.Linq;
using brimeNix;
using plyCommon;
using UnityEngine;
using Xunit;

/// <summary>telviVia Objects as a loaded scene holds them: their States, Events and Blocks set.</summary>
public abstract class PruebaBlox : Prueba
{
    protected static plyState Estado(string nombre, params plyEvent[] eventos)
    {
        plyState estado = new plyState { name = nombre };
        estado.events.AddRange(eventos);
        return estado;
    }

    /// <summary>
    /// Generic over the event type so each hook (StartEvent, UpdateEvent, CustomEvent and so on) is
    /// built the same way. The blocks keep the order given, which is the order the chain runs.
    /// </summary>
    protected static T Evento<T>(string nombre, params plyBlock[] bloques) where T : plyEvent, new()
    {
        T evento = new T { name = nombre };
        evento.blocks.AddRange(bloques);
        return evento;
    }

    /// <summary>
    /// State setup happens inside the load callback, so the blox and its states exist when the load
    /// ends. The Global object comes with it because global-variable blocks fail without one, as
    /// SinObjetoGlobalLosBloquesGlobalesDanError shows by leaving it out. When this returns, enable
    /// handlers have run but Start has not.
    /// </summary>
    protected static telviVia Blox(params plyState[] estados)
    {
        telviVia blox = null;
        Engine.LoadScene("Prueba", () =>
        {
            new GameObject("Global").AddComponent<telviViaGlobal>();
            blox = new GameObject("Blox").AddComponent<telviVia>();
            blox.states.AddRange(estados);
        });
        return blox;
    }

    /// <summary>
    /// Puts the events in one state named A, for tests that need no state changes.
    /// </summary>
    protected static telviVia Blox(params plyEvent[] eventos) { return Blox(Estado("A", eventos)); }

    /// <summary>
    /// Looks the event up by name and runs its chain at once, with no frame.
    /// </summary>
    protected static void Correr(telviVia blox, string evento) { blox.RunEvent(blox.GetEvent(evento)); }

    /// <summary>Each block alone in a Custom event named after its index.</summary>
    protected static telviVia BloxDe(params plyBlock[] bloques)
    {
        plyEvent[] eventos = new plyEvent[bloques.Length];
        // Only the block at index i is in event i, so running one event leaves the other blocks
        // untouched.
        for (int i = 0; i < bloques.Length; i++) eventos[i] = Evento<CustomEvent>(i.ToString(), bloques[i]);
        return Blox(eventos);
    }

    protected static plyValue_Block Val(object v)
    {
        // The value block is chosen by runtime type. Val(3) gives Int_Value and Val(3f) gives
        // Float_Value, a difference the variable tests read back. Anything else, null included,
        // goes to the GameObject cast, so a double would throw InvalidCastException.
        switch (v)
        {
            case bool b: return new Bool_Value { value = b };
            case int i: return new Int_Value { value = i };
            case float f: return new Float_Value { value = f };
            case string s: return new String_Value { value = s };
            case Color c: return new Color_Value { value = c };
            case Vector2 v2: return new Vector2_Value { value = v2 };
            case Vector3 v3: return new Vector3_Value { value = v3 };
            default: return new GameObject_Value { value = (GameObject)v };
        }
    }

    /// <summary>
    /// Local wraps a plain value through Val. Temp takes a ready value block so that a getter's
    /// result can be stored.
    /// </summary>
    protected static SetLocalVar_plyBlock Local(string nombre, object valor) { return new SetLocalVar_plyBlock { varName = nombre, toValue = Val(valor) }; }
    protected static SetTempVar_plyBlock Temp(string nombre, plyValue_Block valor) { return new SetTempVar_plyBlock { varName = nombre, toValue = valor }; }
}

public class EventosTests : PruebaBlox
{
    /// <summary>
    /// Returns a fixed BlockReturn, to see how RunChildren reacts to each outcome.
    /// </summary>
    private class Devuelve : plyBlock
    {
        public BlockReturn resultado;
        public override BlockReturn Run(BlockReturn param) { return resultado; }
    }

    [Fact]
    public void CadaEventoDelMotorCorreSuCadena()
    {
        telviVia blox = Blox(
            Evento<StartEvent>("s", Local("inicio", true)), Evento<StateEnterEvent>("e", Local("entrada", true)),
            Evento<UpdateEvent>("u", Local("update", true)), Evento<LateUpdateEvent>("l", Local("late", true)),
            Evento<FixedUpdateEvent>("f", Local("fixed", true)), Evento<EnableEvent>("en", Local("enable", true)),
            Evento<DisableEvent>("d", Local("disable", true)), Evento<DestroyEvent>("x", Local("destroy", true)));
        // Right after loading, the enable handler has run but Start has not.
        Assert.Equal(true, blox.GetLocalVarValue("enable"));
        Assert.Null(blox.GetLocalVarValue("inicio"));
        // One frame runs the Start, state-enter, Update, LateUpdate and FixedUpdate handlers.
        // Deactivating then runs the disable handler, and Object.Destroy runs the destroy handler,
        // each with no further frame.
        Engine.Frame();
        foreach (string nombre in new[] { "inicio", "entrada", "update", "late", "fixed" })
            Assert.Equal(true, blox.GetLocalVarValue(nombre));
        blox.gameObject.SetActive(false);
        Assert.Equal(true, blox.GetLocalVarValue("disable"));
        UnityEngine.Object.Destroy(blox.gameObject);
        Assert.Equal(true, blox.GetLocalVarValue("destroy"));
    }

    [Fact]
    public void LosManejadoresRecibenLosMensajesDelMotorYPonenSusVariablesTemporales()
    {
        telviVia blox = Blox(
            Evento<OnGUIEvent>("g", new OnGUI_Label_plyBlock { content = new OnGUI_Content { text = "Hola" } }),
            Evento<PauseEvent>("p", Local("pausa", true)), Evento<CollisionEnterEvent2>("c", Local("choque", true)), Evento<CollisionExitEvent2>("ce", Local("separado", true)),
            Evento<TriggerEnterEvent>("t", Local("entro", true)), Evento<MouseDownEvent>("m", Local("click", true)));
        // OnGUI chains run during the frame, and what they draw is recorded in Engine.guiDrawn.
        Engine.Frame();
        Assert.Contains("Label: Hola", Engine.guiDrawn);

        // Message handlers also publish temp variables: paused from OnApplicationPause,
        // collisionObject and collisionPoint from the first contact of a collision, and
        // triggerObject from the collider's object.
        blox.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Equal(true, blox.GetTempVarValue("paused"));
        Assert.Equal(true, blox.GetLocalVarValue("pausa"));

        GameObject otro = new GameObject("Otro");
        blox.gameObject.SendMessage("OnCollisionEnter", new Collision(otro, new ContactPoint(new Vector3(1, 2, 3), new Vector3(0, 1, 0))));
        Assert.Same(otro, blox.GetTempVarValue("collisionObject"));
        Assert.Equal(new Vector3(1, 2, 3), blox.GetTempVarValue("collisionPoint"));
        Assert.Equal(true, blox.GetLocalVarValue("choque"));
        blox.gameObject.SendMessage("OnCollisionExit", new Collision(otro));
        Assert.Equal(true, blox.GetLocalVarValue("separado"));

        blox.gameObject.SendMessage("OnTriggerEnter", otro.AddComponent<Collider>());
        Assert.Same(otro, blox.GetTempVarValue("triggerObject"));
        Assert.Equal(true, blox.GetLocalVarValue("entro"));

        blox.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(true, blox.GetLocalVarValue("click"));
    }

    [Theory]
    [InlineData(BlockReturn.Break, true, true, BlockReturn.Break, false)]
    [InlineData(BlockReturn.Continue, true, true, BlockReturn.Continue, false)]
    [InlineData(BlockReturn.Exit, false, true, BlockReturn.Exit, false)]
    [InlineData(BlockReturn.Error, true, true, BlockReturn.Error, false)]
    [InlineData(BlockReturn.Error, false, true, BlockReturn.OK, true)]
    [InlineData(BlockReturn.OK, true, false, BlockReturn.Error, false)]
    [InlineData(BlockReturn.OK, false, false, BlockReturn.OK, true)]
    public void RunChildrenSigueOParaSegunElResultadoYLaValidez(BlockReturn da, bool stopAllOnError, bool valido, BlockReturn esperado, bool sigue)
    {
        // Each row gives the block's return, stopAllOnError, blockIsValid, RunChildren's expected
        // result and whether the chain went on. Break, Continue and Exit pass through and stop the
        // chain. Error stops it only with stopAllOnError; without it RunChildren gives OK and the
        // chain goes on. An invalid block yields Error with stopAllOnError, and OK and continuing
        // without.
        Devuelve bloque = new Devuelve { resultado = da, stopAllOnError = stopAllOnError, blockIsValid = valido };
        telviVia blox = Blox(Evento<CustomEvent>("Probar", bloque, Local("despues", true)));
        // The event is never run. A bare plyBlock whose child is bloque calls RunChildren, and the
        // test expects that walk to reach the next block in the event, Local despues, when the
        // chain goes on.
        Assert.Equal(esperado, new plyBlock { child = bloque }.RunChildren());
        Assert.Equal(sigue, blox.GetLocalVarValue("despues") != null);
    }

    /// <summary>
    /// Counts its Initialise calls, to prove each block is initialised once.
    /// </summary>
    private class Cuenta : plyBlock
    {
        public int inicios;
        public override void Initialise() { inicios++; }
    }

    [Fact]
    public void ElArranqueIniciaUnaVezCadaBloqueValidoTambienEnCamposYCadenasHijas()
    {
        Cuenta arriba = new Cuenta(), hija = new Cuenta();
        telviVia blox = Blox(Evento<StartEvent>("s", arriba, new plyBlock { child = hija },
            new SetLocalVar_plyBlock { varName = "rpm", toValue = new Mecanim_GetFloatParam_plyBlock { paramName = (String_Value)Val("rpm"), cacheParam = true } }),
            Evento<CustomEvent>("c", Temp("ref", new LocalVar_plyBlock { varName = "" })));
        // Loading, before any frame, initialises each block once, including one hung under another
        // block's child. The getter held in SetLocalVar's field and the LocalVar with an empty
        // name inside a Custom event that never runs are checked too, so that empty name is
        // logged.
        Assert.Equal(1, arriba.inicios);
        Assert.Equal(1, hija.inicios);
        Assert.True(Registro("The Variable Name must be set."));
        // The Animator is added after load but before Start, and the cached float parameter still
        // reads 1800.25 on the Start frame.
        blox.gameObject.AddComponent<Animator>().SetFloat("rpm", 1800.25f);
        Engine.Frame();
        Assert.Equal(1800.25f, blox.GetLocalVarValue("rpm"));
    }

    [Fact]
    public void UnBloqueQueGuardaUnBloqueInvalidoEnUnCampoEsInvalido()
    {
        // IsChild with no parent is invalid, which makes the SetLocalVar holding it invalid as
        // well. The load logs the reason. At Start dentro stays unset and the chain never reaches
        // despues.
        telviVia blox = Blox(Evento<StartEvent>("s", new SetLocalVar_plyBlock { varName = "dentro", toValue = new IsChild_plyBlock() }, Local("despues", true)));
        Assert.True(Registro("The Parent to check must be specified."));
        Engine.Frame();
        Assert.Null(blox.GetLocalVariable("dentro"));
        Assert.Null(blox.GetLocalVarValue("despues"));
    }

    [Theory]
    [InlineData(typeof(MouseDownEvent), "OnMouseDown")]
    [InlineData(typeof(MouseEnterEvent), "OnMouseEnter")]
    [InlineData(typeof(TriggerEnterEvent), "OnTriggerEnter")]
    [InlineData(typeof(TriggerEnterEvent2), "OnTriggerEnter")]
    [InlineData(typeof(PauseEvent), "OnApplicationPause")]
    [InlineData(typeof(CollisionEnterEvent1), "OnCollisionEnter")]
    [InlineData(typeof(CollisionEnterEvent2), "OnCollisionEnter")]
    [InlineData(typeof(OnGUIEvent), null)]
    public void UnCambioDeEstadoTerminaLaPasadaDelManejador(Type tipo, string mensaje)
    {
        Func<string, plyBlock, plyEvent> evento = (nombre, bloque) =>
        {
            // Built by reflection, so one test covers every handler type.
            plyEvent e = (plyEvent)Activator.CreateInstance(tipo);
            e.name = nombre;
            e.blocks.Add(bloque);
            return e;
        };
        // Rojo switches to Verde from inside a handler. The same pass must not go on to run
        // Verde's second handler, so dos is unset after the first pass, and a second pass runs
        // both.
        telviVia blox = Blox(Estado("Rojo", evento("r", new SetState_plyBlock { newState = (String_Value)Val("Verde") })),
            Estado("Verde", evento("v1", Local("uno", true)), evento("v2", Local("dos", true))));
        GameObject otro = new GameObject("Otro");
        object valor = mensaje == "OnApplicationPause" ? true : mensaje == "OnTriggerEnter" ? otro.AddComponent<Collider>() : new Collision(otro, new ContactPoint());
        Action pasada = mensaje == null ? () => Engine.Frame() : () => blox.gameObject.SendMessage(mensaje, valor);
        // Message-driven handlers get a frame first so Start has run before the message. OnGUI
        // handlers are driven by the frame itself.
        if (mensaje != null) Engine.Frame();
        pasada();
        Assert.Equal("Verde", blox.CurrentState.name);
        Assert.Null(blox.GetLocalVarValue("dos"));
        pasada();
        Assert.Equal(true, blox.GetLocalVarValue("uno"));
        Assert.Equal(true, blox.GetLocalVarValue("dos"));
    }

    [Fact]
    public void IsValidFollowSoloAceptaLosTiposDadosExactos()
    {
        plyBlockAttribute libre = new plyBlockAttribute("A", "B", "C", BlockType.Action);
        plyBlockAttribute restringido = new plyBlockAttribute("A", "B", "C", BlockType.Action) { FollowOnly = new[] { typeof(Float_Value) } };
        // With no FollowOnly list anything follows, null included. With one, only the exact listed
        // types pass; another type such as GetMeta_asFloat_plyBlock is refused, and so is null.
        Assert.True(libre.IsValidFollow(null));
        Assert.True(restringido.IsValidFollow(typeof(Float_Value)));
        Assert.False(restringido.IsValidFollow(typeof(GetMeta_asFloat_plyBlock)));
        Assert.False(restringido.IsValidFollow(null));
    }
}

public class FlujoTests : PruebaBlox
{
    [Fact]
    public void TriggerEventConEsperaCorreElEventoAlPasarElTiempo()
    {
        telviVia blox = Blox(
            Evento<StartEvent>("s", Local("n", 5), new TriggerEvent_plyBlock { name = (String_Value)Val("Bump"), timeout = (Float_Value)Val(1f) }),
            Evento<CustomEvent>("Bump", Temp("t", new GetLocalVar_asInt_plyBlock { varName = "n" })));
        // Start sets n to 5 and fires Bump with a 1 s timeout. Bump has not run 0.9 s after that
        // frame but has by 1.1 s, copying n into temp t.
        Engine.Frame();
        Assert.Equal(5, blox.GetLocalVarValue("n"));
        Engine.Run(0.9f);
        Assert.Null(blox.GetTempVarValue("t"));
        Engine.Run(0.2f);
        Assert.Equal(5, blox.GetTempVarValue("t"));
    }

    [Fact]
    public void TriggerEventDeUnEventoQueNoEstaDaError()
    {
        TriggerEvent_plyBlock disparar = new TriggerEvent_plyBlock { name = (String_Value)Val("Nada") };
        BloxDe(disparar);
        // Naming an event the blox lacks makes TriggerEvent return Error and log the reason.
        Assert.Equal(BlockReturn.Error, disparar.Run(BlockReturn.OK));
        Assert.True(Registro("The Event Name is invalid."));
    }

    [Fact]
    public void SetStateCorreLaSalidaYLaEntradaYGetStateDaElNuevo()
    {
        SetState_plyBlock cambiar = new SetState_plyBlock { newState = (String_Value)Val("B") };
        telviVia blox = Blox(
            Estado("A", Evento<StateExitEvent>("x", Local("salioA", true)),
                Evento<CustomEvent>("Cambiar", cambiar, Temp("estado", new GetState_plyBlock()))),
            Estado("B", Evento<StateEnterEvent>("e", Local("entroB", true))));
        Engine.Frame();
        // Cambiar runs A's exit handler, then B's enter handler, and the rest of the same chain
        // still runs. GetState after SetState therefore reads B. This is unlike the handler-pass
        // rule in EventosTests, which concerns other handlers of the same message.
        Assert.True(blox.RunEvent(blox.GetEvent("Cambiar")));
        Assert.Equal(true, blox.GetLocalVarValue("salioA"));
        Assert.Equal(true, blox.GetLocalVarValue("entroB"));
        Assert.Equal("B", blox.GetTempVarValue("estado"));

        // A state the blox lacks gives Error and a log entry and leaves B current.
        cambiar.newState.value = "Z";
        Assert.Equal(BlockReturn.Error, cambiar.Run(BlockReturn.OK));
        Assert.True(Registro("Failed to set the State [Z]."));
        Assert.Equal("B", blox.CurrentState.name);
    }
}

public class VariablesTests : PruebaBlox
{
    [Fact]
    public void SetYGetDeVariablesGlobalesLocalesYTemporales()
    {
        GlobalVar_plyBlock global = new GlobalVar_plyBlock { varName = "nueva" };
        LocalVar_plyBlock local = new LocalVar_plyBlock { varName = "nueva" };
        TempVar_plyBlock temp = new TempVar_plyBlock { varName = "nueva" };
        telviVia blox = Blox(Evento<CustomEvent>("Probar",
            new SetGlobalVar_plyBlock { varName = "g", toValue = Val(2.5f) }, Local("l", 3), Temp("s", Val("hola")),
            Temp("r1", new GetGlobalVar_plyBlock { varName = "g" }), Temp("r2", new GetLocalVar_asFloat_plyBlock { varName = "l" }),
            Temp("r3", new GetTempVar_asString_plyBlock { varName = "s" }), Temp("r4", new GetGlobalVar_asSystemObject_plyBlock { varName = "g" }),
            Temp("r5", new GetLocalVar_asSystemObject_plyBlock { varName = "l" }), Temp("r6", new GetTempVar_plyBlock { varName = "s" }),
            Temp("r7", new GetLocalVar_plyBlock { varName = "falta" }), global, local, temp));
        Correr(blox, "Probar");
        // The global float reads back as 2.5. The local int 3 read as float gives 3f but as object
        // stays the int 3.
        Assert.Equal(2.5f, blox.GetTempVarValue("r1"));
        Assert.Equal(3f, blox.GetTempVarValue("r2"));
        Assert.Equal("hola", blox.GetTempVarValue("r3"));
        Assert.Equal(2.5f, blox.GetTempVarValue("r4"));
        Assert.Equal(3, blox.GetTempVarValue("r5"));
        Assert.Equal("hola", blox.GetTempVarValue("r6"));
        // The untyped local getter on a missing name leaves a variable behind.
        Assert.NotNull(blox.GetLocalVariable("falta"));
        // The bare GlobalVar, LocalVar and TempVar blocks on a new name create the variable and
        // hold the same object the blox then returns.
        Assert.Same(blox.BloxGlobal.GetVariable("nueva"), global.value);
        Assert.Same(blox.GetLocalVariable("nueva"), local.value);
        Assert.Same(blox.GetTempVariable("nueva"), temp.value);
    }

    [Fact]
    public void LosGetsConTipoDanElValorDeCadaTipo()
    {
        GameObject otro = null;
        var bloques = new plyBlock[]
        {
            new GetLocalVar_asBool_plyBlock { varName = "b" }, new GetLocalVar_asComponent_plyBlock { varName = "c" },
            new GetTempVar_asInt_plyBlock { varName = "f" }, new GetTempVar_asColor_plyBlock { varName = "col" },
            new GetTempVar_asGameObject_plyBlock { varName = "c" }, new GetTempVar_asRect_plyBlock { varName = "r" },
            new GetTempVar_asUnityObject_plyBlock { varName = "c" }, new GetTempVar_asVector2_plyBlock { varName = "v" },
            new GetTempVar_asBool_plyBlock { varName = "i" }, new GetTempVar_asComponent_plyBlock { varName = "c" },
            new GetTempVar_asFloat_plyBlock { varName = "i" },
        };
        telviVia blox = BloxDe(bloques);
        otro = new GameObject("Otro");
        Light luz = otro.AddComponent<Light>();
        blox.SetLocalVarValue("b", true);
        blox.SetLocalVarValue("c", luz);
        // Values are set after load and read by one getter per event. 2.7f read as int gives 2,
        // truncated, not rounded to 3. The Vector3 (1,2,3) read as Vector2 drops z. Int 1 reads as
        // bool true and as float 1f. A GameObject getter on a stored Light gives the Light's
        // object.
        foreach (var par in new (string, object)[] { ("f", 2.7f), ("col", Color.black), ("c", luz), ("r", new Rect(1, 2, 3, 4)), ("v", new Vector3(1, 2, 3)), ("i", 1) })
            blox.SetTempVarValue(par.Item1, par.Item2);
        for (int i = 0; i < bloques.Length; i++) Correr(blox, i.ToString());
        Assert.True(((Bool_Value)bloques[0]).value);
        Assert.Same(luz, ((Component_Value)bloques[1]).value);
        Assert.Equal(2, ((Int_Value)bloques[2]).value);
        Assert.Equal(Color.black, ((Color_Value)bloques[3]).value);
        Assert.Same(otro, ((GameObject_Value)bloques[4]).value);
        Assert.Equal(4, ((Rect_Value)bloques[5]).value.height);
        Assert.Same(luz, ((UnityObject_Value)bloques[6]).value);
        Assert.Equal(new Vector2(1, 2), ((Vector2_Value)bloques[7]).value);
        Assert.True(((Bool_Value)bloques[8]).value);
        Assert.Same(luz, ((Component_Value)bloques[9]).value);
        Assert.Equal(1f, ((Float_Value)bloques[10]).value);
    }

    [Fact]
    public void UnaVariableQueFaltaODeOtroTipoDaErrorEnCadaFamilia()
    {
        GetTempVar_asVector3_plyBlock vector = new GetTempVar_asVector3_plyBlock { varName = "s" };
        GetTempVar_asString_plyBlock texto = new GetTempVar_asString_plyBlock { varName = "falta" };
        GetLocalVar_asInt_plyBlock entero = new GetLocalVar_asInt_plyBlock { varName = "b" };
        GetLocalVar_asBool_plyBlock booleano = new GetLocalVar_asBool_plyBlock { varName = "falta" };
        GetGlobalVar_asSystemObject_plyBlock global = new GetGlobalVar_asSystemObject_plyBlock { varName = "falta" };
        telviVia blox = BloxDe(vector, texto, entero, booleano, global);
        blox.SetTempVarValue("s", "abc");
        blox.SetLocalVarValue("b", true);

        // In each family a stored value of another kind logs "can't be converted" with the name
        // and the stored type, and a missing name logs "could not be found". Run returns Error,
        // and value is reset to its type's default: Vector3.zero for the vector, null for the
        // object getter.
        Assert.Equal(BlockReturn.Error, vector.Run(BlockReturn.OK));
        Assert.True(Registro("The variable value can't be converted [s] [String]"));
        Assert.Equal(Vector3.zero, vector.value);
        Assert.Equal(BlockReturn.Error, texto.Run(BlockReturn.OK));
        Assert.True(Registro("The variable could not be found [falta]"));
        Assert.Equal("", texto.value);
        Assert.Equal(BlockReturn.Error, entero.Run(BlockReturn.OK));
        Assert.True(Registro("can't be converted [b] [Bool]"));
        Assert.Equal(BlockReturn.Error, booleano.Run(BlockReturn.OK));
        Assert.Equal(BlockReturn.Error, global.Run(BlockReturn.OK));
        Assert.Null(global.value);
    }

    [Fact]
    public void UnGetConTipoDeUnaVariableDeOtroTipoDaElValorPorDefecto()
    {
        GetLocalVar_asFloat_plyBlock real = new GetLocalVar_asFloat_plyBlock { varName = "cuenta" };
        GetLocalVar_asInt_plyBlock entero = new GetLocalVar_asInt_plyBlock { varName = "cuenta" };
        GetLocalVar_asBool_plyBlock booleano = new GetLocalVar_asBool_plyBlock { varName = "cuenta" };
        telviVia blox = BloxDe(real, entero, booleano);
        // Int 9 converts to 9f, 9 and true. Once the variable holds the string nueve, every getter
        // logs the conversion error and falls back to 0f, 0 and false, not keeping the last value.
        blox.SetLocalVarValue("cuenta", 9);
        for (int i = 0; i < 3; i++) Correr(blox, i.ToString());
        Assert.Equal(9f, real.value);
        Assert.Equal(9, entero.value);
        Assert.True(booleano.value);
        blox.SetLocalVarValue("cuenta", "nueve");
        for (int i = 0; i < 3; i++) Correr(blox, i.ToString());
        Assert.True(Registro("can't be converted [cuenta] [String]"));
        Assert.Equal(0f, real.value);
        Assert.Equal(0, entero.value);
        Assert.False(booleano.value);
    }

    [Fact]
    public void SinObjetoGlobalLosBloquesGlobalesDanError()
    {
        SetGlobalVar_plyBlock poner = new SetGlobalVar_plyBlock { varName = "g", toValue = Val(1) };
        // No telviViaGlobal is created here, unlike Blox, so SetGlobalVar returns Error and the
        // log names the variable.
        Engine.LoadScene("Prueba", () => new GameObject("Blox").AddComponent<telviVia>().states.Add(Estado("A", Evento<CustomEvent>("Probar", poner))));
        Assert.Equal(BlockReturn.Error, poner.Run(BlockReturn.OK));
        Assert.True(Registro("The telviViaGlobal object was not found [g]"));
    }
}

public class MetaDataTests : PruebaBlox
{
    private static plyMetaData Meta(string nombre, object valor)
    {
        plyMetaData meta = new plyMetaData { name = nombre };
        meta.SetValue(valor);
        return meta;
    }

    [Fact]
    public void LosGetsDeMetaDataDanElValorDeCadaTipoYSusErrores()
    {
        // One SystemObject_Value is the target of the first six blocks, so pointing it at the
        // metadata component after load serves all six.
        SystemObject_Value objetivo = new SystemObject_Value();
        GetMeta_asBool_plyBlock booleano = new GetMeta_asBool_plyBlock { target = objetivo, varName = "b" };
        GetMeta_asColor_plyBlock color = new GetMeta_asColor_plyBlock { target = objetivo, varName = "c" };
        GetMeta_asFloat_plyBlock real = new GetMeta_asFloat_plyBlock { target = objetivo, varName = "f" };
        GetMeta_asComponent_plyBlock componente = new GetMeta_asComponent_plyBlock { target = objetivo, varName = "luz" };
        GetMeta_asGameObject_plyBlock objeto = new GetMeta_asGameObject_plyBlock { target = objetivo, varName = "luz" };
        GetMeta_asUnityObject_plyBlock unity = new GetMeta_asUnityObject_plyBlock { target = objetivo, varName = "clip" };
        // These blocks have no target and read the blox's own object. The check below runs each
        // only while it is still valid and returns OK.
        plyValue_Block[] propios = { new GetMeta_asBool_plyBlock { varName = "b" }, new GetMeta_asColor_plyBlock { varName = "c" },
            new GetMeta_asFloat_plyBlock { varName = "f" }, new GetMeta_asComponent_plyBlock { varName = "luz" } };
        telviVia blox = BloxDe(booleano, color, real, componente, objeto, unity, propios[0], propios[1], propios[2], propios[3]);
        plyMetaDataComponent datos = blox.gameObject.AddComponent<plyMetaDataComponent>();
        Light luz = blox.gameObject.AddComponent<Light>();
        AudioClip clip = new AudioClip();
        datos.metaData.AddRange(new[] { Meta("b", true), Meta("c", Color.black), Meta("f", 1.5f), Meta("luz", luz), Meta("clip", clip) });
        objetivo.value = datos;

        foreach (plyBlock b in new plyBlock[] { booleano, color, real, componente, objeto, unity })
            Assert.Equal(BlockReturn.OK, b.Run(BlockReturn.OK));
        Assert.True(booleano.value);
        Assert.Equal(Color.black, color.value);
        Assert.Equal(1.5f, real.value);
        Assert.Same(luz, componente.value);
        // A GameObject getter on a Light entry gives the Light's object.
        Assert.Same(blox.gameObject, objeto.value);
        Assert.Same(clip, unity.value);
        Assert.Equal(new object[] { true, Color.black, 1.5f, luz }, propios.Select(p => p.blockIsValid && p.Run(BlockReturn.OK) == BlockReturn.OK ? p.RunAndGetValue() : null));

        // A Color entry read as bool, a missing name, and a target that is not a metadata
        // component each give Error with its own log text.
        booleano.varName = "c";
        Assert.Equal(BlockReturn.Error, booleano.Run(BlockReturn.OK));
        Assert.True(Registro("The data value can't be converted [c] [Color]"));
        real.varName = "falta";
        Assert.Equal(BlockReturn.Error, real.Run(BlockReturn.OK));
        Assert.True(Registro("The variable could not be found [falta]"));
        objetivo.value = "no es metaData";
        Assert.Equal(BlockReturn.Error, color.Run(BlockReturn.OK));
        Assert.True(Registro("The Target is invalid"));
    }
}

public class ValoresTests : PruebaBlox
{
    [Fact]
    public void LosValoresSelfYLasConversiones()
    {
        GetSelfGameObject_Block self = new GetSelfGameObject_Block();
        AsColor_plyBlock color = new AsColor_plyBlock { val = Val(Color.black) };
        AsVector2_plyBlock v2 = new AsVector2_plyBlock { val = Val(new Vector3(1, 2, 3)) };
        AsVector3_plyBlock v3 = new AsVector3_plyBlock { val = Val(new Vector2(1, 2)) };
        SetLocalVar_plyBlock enSelf = new SetLocalVar_plyBlock { varName = "x", target = new GetSelfBlox_Block(), toValue = new Rect_Value { value = new Rect(0, 0, 1, 1) } };
        telviVia blox = BloxDe(self, color, v2, v3, enSelf);
        // GetSelf gives the blox's own object. AsVector2 of (1,2,3) drops z, and AsVector3 of
        // (1,2) adds z 0. SetLocalVar targeted at GetSelfBlox writes into this blox.
        for (int i = 0; i < 5; i++) Correr(blox, i.ToString());
        Assert.Same(blox.gameObject, self.value);
        Assert.Equal(Color.black, color.value);
        Assert.Equal(new Vector2(1, 2), v2.value);
        Assert.Equal(new Vector3(1, 2, 0), v3.value);
        Assert.Equal(new Rect(0, 0, 1, 1), blox.GetLocalVarValue("x"));
    }

    [Fact]
    public void UnaConversionImposibleDaErrorYElValorPorDefecto()
    {
        AsVector3_plyBlock v3 = new AsVector3_plyBlock { val = Val("abc") };
        BloxDe(v3);
        // The string abc cannot become a Vector3: Run gives Error, value stays zero and the block
        // is marked invalid.
        Assert.Equal(BlockReturn.Error, v3.Run(BlockReturn.OK));
        Assert.Equal(Vector3.zero, v3.value);
        Assert.False(v3.blockIsValid);
        Assert.True(Registro("Conversion failed."));
    }
}

public class ComponentesTests : PruebaBlox
{
    private static AniClipNameData Clip(string nombre) { return new AniClipNameData { name = nombre }; }

    [Fact]
    public void BloquesDeAnimacion()
    {
        Animation_Blend_plyBlock mezclar = new Animation_Blend_plyBlock { aniName = Clip("Correr"), reverse = true, speed = 2 };
        Animation_IsPlaying_plyBlock jugando = new Animation_IsPlaying_plyBlock();
        Animation_Blend_plyBlock otra = new Animation_Blend_plyBlock { aniName = Clip("Volar") };
        telviVia blox = BloxDe(mezclar, jugando, new Animation_Stop_plyBlock { aniName = Clip("Correr") }, new Animation_StopAll_plyBlock(), otra);
        Animation animacion = blox.gameObject.AddComponent<Animation>();
        animacion.AddClip(new AnimationClip { length = 2 }, "Correr");
        Correr(blox, "0");
        // Blend with reverse and speed 2 on a 2 s clip sets speed to -2 and time to the clip's
        // end, 2, so it plays backwards from the end.
        Assert.Equal(-2, animacion["Correr"].speed);
        Assert.Equal(2, animacion["Correr"].time);
        Correr(blox, "1");
        Assert.True(jugando.value);
        // Stop by name and StopAll both leave nothing playing. Blending Volar, a clip never added,
        // returns Error.
        Correr(blox, "2");
        Assert.False(animacion.isPlaying);
        Correr(blox, "0");
        Correr(blox, "3");
        Assert.False(animacion.isPlaying);
        Assert.Equal(BlockReturn.Error, otra.Run(BlockReturn.OK));
        Assert.True(Registro("The named animation was not found."));
    }

    [Fact]
    public void BloquesDeMecanim()
    {
        Mecanim_GetBoolParam_plyBlock corre = new Mecanim_GetBoolParam_plyBlock { paramName = (String_Value)Val("corre") };
        Mecanim_GetFloatParam_plyBlock velocidad = new Mecanim_GetFloatParam_plyBlock { paramName = (String_Value)Val("velocidad"), cacheParam = true };
        Mecanim_GetIntParam_plyBlock vueltas = new Mecanim_GetIntParam_plyBlock { paramName = (String_Value)Val("vueltas") };
        Mecanim_GetSpeed_plyBlock rapidez = new Mecanim_GetSpeed_plyBlock();
        telviVia blox = BloxDe(new Mecanim_Play_plyBlock { stateName = (String_Value)Val("Correr") },
            new Mecanim_Crossfade_plyBlock { stateName = (String_Value)Val("Saltar"), transitionDuration = (Float_Value)Val(0.2f), cacheState = true },
            corre, velocidad, vueltas, rapidez);
        Animator animador = blox.gameObject.AddComponent<Animator>();
        animador.SetBool("corre", true);
        animador.SetFloat("velocidad", 2);
        animador.SetInteger("vueltas", 3);
        animador.speed = 1.5f;
        Correr(blox, "0");
        // Play and Crossfade set the Animator's current state to the hash of the state name. The
        // getters read the parameters and speed set straight on the Animator.
        Assert.Equal(Animator.StringToHash("Correr"), animador.currentState);
        Correr(blox, "1");
        Assert.Equal(Animator.StringToHash("Saltar"), animador.currentState);
        for (int i = 2; i < 6; i++) Correr(blox, i.ToString());
        Assert.True(corre.value);
        Assert.Equal(2, velocidad.value);
        Assert.Equal(3, vueltas.value);
        Assert.Equal(1.5f, rapidez.value);
    }

    [Fact]
    public void UnBloqueSinSuComponenteDaError()
    {
        Mecanim_GetSpeed_plyBlock rapidez = new Mecanim_GetSpeed_plyBlock();
        Animation_StopAll_plyBlock parar = new Animation_StopAll_plyBlock();
        BloxDe(rapidez, parar);
        // Neither Animator nor Animation is on the object, so both blocks return Error. The two
        // log texts differ in the capital T, and each Registro check matches only its own.
        Assert.Equal(BlockReturn.Error, rapidez.Run(BlockReturn.OK));
        Assert.True(Registro("The target is invalid."));
        Assert.Equal(BlockReturn.Error, parar.Run(BlockReturn.OK));
        Assert.True(Registro("Target is invalid."));
    }

    [Fact]
    public void BloquesDeAudio()
    {
        UnityObject_Value clip = new UnityObject_Value();
        telviVia blox = BloxDe(new AudioSource_Play_plyBlock { delay = (Float_Value)Val(1f) }, new AudioSource_Pause_plyBlock(),
            new AudioSource_Stop_plyBlock(), new AudioSource_SetVolume_plyBlock { val = (Float_Value)Val(1.5f) },
            new AudioSource_PlayOneShot_plyBlock { clip = clip });
        AudioSource audio = blox.gameObject.AddComponent<AudioSource>();
        clip.value = new AudioClip();
        // Play with a 1 s delay does not start at once, only after Engine.Run(1).
        Correr(blox, "0");
        Assert.False(audio.isPlaying);
        Engine.Run(1);
        Assert.True(audio.isPlaying);
        Correr(blox, "1");
        Assert.False(audio.isPlaying);
        Correr(blox, "0");
        Engine.Run(1);
        Correr(blox, "2");
        Assert.False(audio.isPlaying);
        // SetVolume asks for 1.5 but the volume ends at 1.
        Correr(blox, "3");
        Assert.Equal(1, audio.volume);
        Correr(blox, "4");
        // PlayOneShot uses the clip placed in the shared UnityObject_Value after load.
        Assert.Same(clip.value, audio.lastOneShot);
    }

    [Fact]
    public void BloquesDeLuz()
    {
        Light_GetColor_plyBlock color = new Light_GetColor_plyBlock();
        Light_GetIntensity_plyBlock intensidad = new Light_GetIntensity_plyBlock();
        telviVia blox = BloxDe(new Light_SetColor_plyBlock { value = (Color_Value)Val(Color.black) },
            new Light_SetIntensity_plyBlock { value = (Float_Value)Val(3f) }, color, intensidad);
        blox.gameObject.AddComponent<Light>();
        for (int i = 0; i < 4; i++) Correr(blox, i.ToString());
        Assert.Equal(Color.black, color.value);
        Assert.Equal(3, intensidad.value);
    }

    [Fact]
    public void BloquesDeCharacterController()
    {
        CharacterController_Velocity_plyBlock velocidad = new CharacterController_Velocity_plyBlock();
        CharacterController_isGrounded_plyBlock enSuelo = new CharacterController_isGrounded_plyBlock();
        telviVia blox = BloxDe(new plyGame.CharacterController_Move_plyBlock { motion = (Vector3_Value)Val(new Vector3(1, 0, 0)) },
            velocidad, enSuelo, new plyGame.CharacterController_SimpleMove_plyBlock { speed = (Vector3_Value)Val(new Vector3(2, 5, 0)) });
        blox.gameObject.AddComponent<CharacterController>();
        Engine.Frame();
        // Move by (1,0,0) puts x at 1, makes velocity x 50 and leaves the controller grounded.
        Correr(blox, "0");
        Correr(blox, "1");
        Correr(blox, "2");
        Assert.Equal(1, blox.transform.position.x);
        Assert.Equal(50, velocidad.value.x, 3);
        Assert.True(enSuelo.value);
        // SimpleMove drops the y of (2,5,0), so velocity becomes (2,0,0). x goes from 1 to 1.04,
        // which is 1 plus 2 times the same factor 1/50 that turned the one-unit Move into a
        // velocity of 50.
        Correr(blox, "3");
        Correr(blox, "1");
        Assert.Equal(new Vector3(2, 0, 0), velocidad.value);
        Assert.Equal(1.04f, blox.transform.position.x, 3);
    }

    [Fact]
    public void BloquesDeObjetoYDeEntrada()
    {
        GameObject_Value padre = new GameObject_Value();
        GetObjectTag_plyBlock tag = new GetObjectTag_plyBlock();
        IsChild_plyBlock hijo = new IsChild_plyBlock { parent = padre };
        telviVia blox = Blox(Evento<CustomEvent>("0", tag), Evento<CustomEvent>("1", new SetObjectParent_plyBlock { parent = padre }),
            Evento<CustomEvent>("2", hijo), Evento<CustomEvent>("3", new SetObjectParent_plyBlock()),
            Evento<UpdateEvent>("u", Temp("arriba", new UnityInput_GetMouseButtonUp_plyBlock())));
        blox.gameObject.tag = "Taxi";
        // One GameObject_Value is shared by SetObjectParent and IsChild, so setting padre once
        // serves both. SetObjectParent with no parent undoes the parenting, and IsChild turns
        // false.
        padre.value = new GameObject("Padre");
        Correr(blox, "0");
        Assert.Equal("Taxi", tag.value);
        Correr(blox, "1");
        Correr(blox, "2");
        Assert.True(hijo.value);
        Correr(blox, "3");
        Correr(blox, "2");
        Assert.False(hijo.value);

        // GetMouseButtonUp is true only in the frame after the release and false in the next.
        Engine.MouseButtonUp(0);
        Engine.Frame();
        Assert.Equal(true, blox.GetTempVarValue("arriba"));
        Engine.Frame();
        Assert.Equal(false, blox.GetTempVarValue("arriba"));
    }
}

public class OnGUITests : PruebaBlox
{
    [Fact]
    public void ElLabelSeDibujaEnCadaPasadaYElBotonSoloActuaAlClicarlo()
    {
        telviVia blox = Blox(Evento<OnGUIEvent>("g",
            new OnGUI_Label_plyBlock { content = new OnGUI_Content { text = "Hola" } },
            new GUI_Button_plyBlock { content = new OnGUI_Content { text = "OK" }, child = new SetGlobalVar_plyBlock { varName = "clicked", toValue = Val(true) } }));
        // The label draws in each of three frames, giving three entries. The button's child runs
        // only in the frame where GUIInput reports it clicked.
        Engine.Frame();
        Engine.Frame();
        Assert.Null(blox.BloxGlobal.GetVarValue("clicked"));
        Engine.GUIInput("OK", true);
        Engine.Frame();
        Assert.Equal(true, blox.BloxGlobal.GetVarValue("clicked"));
        Assert.Equal(3, Engine.guiDrawn.FindAll(l => l == "Label: Hola").Count);
    }

    [Fact]
    public void LosControlesDibujanYTomanLaEntradaDelJugador()
    {
        TempVar_plyBlock Var(string nombre) { return new TempVar_plyBlock { varName = nombre }; }
        OnGUI_Content[] celdas = { new OnGUI_Content { text = "A" }, new OnGUI_Content { text = "B" } };
        telviVia blox = Blox(Evento<OnGUIEvent>("g",
            new OnGUI_Label_plyBlock { content = new OnGUI_Content { text = "Ayuda", tooltip = "Pulsa" }, styleName = "falta" },
            new OnGUI_Box_plyBlock { content = new OnGUI_Content { text = "Caja" }, styleName = "box" },
            new GUI_RepeatButton_plyBlock { content = new OnGUI_Content { text = "Mas" }, child = Local("mas", true) },
            new GUI_Vertical_plyBlock { child = new OnGUI_Space_plyBlock { next = new OnGUI_FlexibleSpace_plyBlock() }, opts = new[] { new OnGUI_LayoutOption { value = 100 } } },
            new GUI_ScrollView_plyBlock { child = new OnGUI_Label_plyBlock { content = new OnGUI_Content { text = "Dentro" } } },
            new OnGUI_TextField_plyBlock { targetVar = Var("nombre") }, new OnGUI_TextArea_plyBlock { targetVar = Var("notas"), maxLen = 3 },
            new OnGUI_PasswordField_plyBlock { targetVar = Var("clave") }, new OnGUI_Toggle_plyBlock { targetVar = Var("musica"), content = new OnGUI_Content { text = "Musica" } },
            new OnGUI_HorizontalSlider_plyBlock { targetVar = Var("h") }, new OnGUI_VerticalSlider_plyBlock { targetVar = Var("v") },
            new GUI_SelectionGrid_plyBlock { targetVar = Var("celda"), content = celdas }));
        // First frame: each control draws with empty or zero defaults, layout groups draw begin
        // and end pairs, Space defaults to 10, and a label with an unknown style still draws.
        Engine.Frame();
        Assert.Equal(new[] { "Label: Ayuda", "Box: Caja", "RepeatButton: Mas", "BeginVertical", "Space: 10", "FlexibleSpace", "EndVertical",
            "ScrollView: (0.0, 0.0)", "Label: Dentro", "EndScrollView", "TextField: ", "TextArea: ", "PasswordField: ", "Toggle: Musica False",
            "HorizontalSlider: 0", "VerticalSlider: 0", "SelectionGrid: 0" }, Engine.guiDrawn);

        // Inputs are queued before one frame. Ayuda's input brings its tooltip Pulsa into the Box.
        // TextArea's maxLen 3 cuts abcdef to abc. The horizontal slider's 20 ends as 10 while the
        // vertical 4 is kept. Clicking cell B gives index 1.
        foreach (var par in new (string, object)[] { ("Ayuda", true), ("Mas", true), ("TextField", "Ana"), ("TextArea", "abcdef"), ("PasswordField", "x"), ("Musica", true), ("HorizontalSlider", 20f), ("VerticalSlider", 4f), ("B", true) })
            Engine.GUIInput(par.Item1, par.Item2);
        Engine.Frame();
        Assert.Contains("Box: Pulsa", Engine.guiDrawn);
        Assert.Equal(true, blox.GetLocalVarValue("mas"));
        Assert.Equal("Ana", blox.GetTempVarValue("nombre"));
        Assert.Equal("abc", blox.GetTempVarValue("notas"));
        Assert.Equal("x", blox.GetTempVarValue("clave"));
        Assert.Equal(true, blox.GetTempVarValue("musica"));
        Assert.Equal(10f, blox.GetTempVarValue("h"));
        Assert.Equal(4f, blox.GetTempVarValue("v"));
        Assert.Equal(1, blox.GetTempVarValue("celda"));
        // The password is drawn masked from the next frame on.
        Engine.Frame();
        Assert.Contains("PasswordField: *", Engine.guiDrawn);
    }

    [Fact]
    public void UnControlSinVariableDaError()
    {
        // A plyVar_Value naming no variable makes the text field return Error and log the reason.
        OnGUI_TextField_plyBlock campo = new OnGUI_TextField_plyBlock { targetVar = new plyVar_Value() };
        BloxDe(campo);
        Assert.Equal(BlockReturn.Error, campo.Run(BlockReturn.OK));
        Assert.True(Registro("The variable could not be found."));
    }
}
