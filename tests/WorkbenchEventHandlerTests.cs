using System.Collections.Generic;
using com.unity3d.player;
using generalplus.com.blespeechplugin;
using UnityEngine;
using UnityEngine.UI;
using WorkbenchApi.Core;
using Xunit;

public class WorkbenchEventHandlerTests
{
	[Fact]
	public void HammerInTheStatusReachesToyManagerAsAttached()
	{
		EngineHost.Reset();
		// No workbench in range: the test sends the status itself, as the plugin does.
		Workbench.SetPowered(false);
		WorkbenchApiInterface.instance.Awake();
		GameObject vApi = new GameObject("ApiManager");
		vApi.AddComponent<ApiManager>().textConnected = vApi.AddComponent<Text>();
		EngineHost.Step(0.02f);

		List<TOY_EVENT> vHammerEvents = new List<TOY_EVENT>();
		ToyManager.instance.eventItemToolTray += (pItem, pEvent, pData) => { if (pItem == TOY_ITEM.HAMMER) vHammerEvents.Add(pEvent); };
		// 0.2 s of frames, longer than the handler's 0.1 s debounce; Main updates ToyManager every frame.
		for (int i = 0; i < 10; i++)
		{
			UnityPlayer.UnitySendMessage("ApiHardwareEventHandler", "OnBleDidReceiveData", "00 00 00 00 00 00 00 00 01 00 00 00 00 00 00");
			EngineHost.Step(0.02f);
			ToyManager.instance.update();
		}

		Assert.Equal(new[] { TOY_EVENT.ATTACHED }, vHammerEvents);
		Assert.True(ToyManager.instance.isToolTagConnected(TOY_ITEM.HAMMER));
	}
}
