/*
 * Checks that lightctrl.SwitchOnOff toggles the Light component on the same GameObject: false
 * disables it, true enables it again.
 */
using UnityEngine;
using Xunit;

public class LightctrlTests
{
	[Fact]
	public void SwitchOnOffTurnsTheLampsLightOffAndOn()
	{
		var lamp = new GameObject("lamp");
		Light light = lamp.AddComponent<Light>();
		lightctrl ctrl = lamp.AddComponent<lightctrl>();

		ctrl.SwitchOnOff(false);
		Assert.False(light.enabled);
		ctrl.SwitchOnOff(true);
		Assert.True(light.enabled);
		Object.Destroy(lamp);
	}
}
