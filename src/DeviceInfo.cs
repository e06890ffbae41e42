/*
 * Shows the shader level, pixel fillrate, video memory and CPU count on the attached GUIText,
 * refreshed every frame.
 */
using UnityEngine;

public class DeviceInfo : MonoBehaviour {

	private GUIText text;
	
	// Use this for initialization
	void Start () {
		// Update writes to this, so the object needs a GUIText.
		text = GetComponent<GUIText>();
	}

	void Update () {
		int shaderLevel = SystemInfo.graphicsShaderLevel;
		int fillrate = SystemInfo.graphicsPixelFillrate;
		int vram = SystemInfo.graphicsMemorySize;
		int cpus = SystemInfo.processorCount;

		text.text = string.Format ("ShaderLevel: {0}\nFillRate: {1}\nV-Ram: {2}\nCPUs: {3}\n", shaderLevel,fillrate,vram,cpus);

	}
}
