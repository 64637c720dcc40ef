using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh scene for each test, built and run the way the example does.</summary>
public abstract class SceneTest
{
    protected readonly SensorScene Scene = new SensorScene();

    protected SensorMainScript Sensor => Scene.Get<SensorMainScript>("SensorScriptHolder");

    protected object[,] Parameters => Scene.Parameters;

    /// <summary>Drags the object to where the sensor reads that analog value, for two frames.</summary>
    protected void Analog(int value)
    {
        Scene.Drag(700 + MathF.Sqrt(40000000f / value), 420);
        Scene.Run(0.04f);
        Assert.Equal(value, Sensor.ANALOG_VALUE);
    }

    protected void Click(string objectName, string method, object argument = null) => Scene.Find(objectName).SendMessage(method, argument);

    protected string Text(string objectName) => Scene.Get<UnityEngine.UI.Text>(objectName).text;

    protected bool Active(string objectName) => Scene.Find(objectName).activeInHierarchy;
}
