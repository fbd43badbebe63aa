/*
 * Finds the bow over Bluetooth and turns its button into PullDown and PullUp messages for the
 * scene's "shoot" object. Start keeps this object across scenes and scans one second after
 * initializing the interface. The first peripheral with either accepted name stops the scan, gets
 * connected and is reported on Canvas/BLEText. The connect callback sets the static ble_connet,
 * and the second callback schedules the button subscription one second later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//BLE控制角色锁定
public class BLEController : MonoBehaviour
{
	public static bool ble_connet = false;
	public static BLEController _instace;
	private string iv = "  ";
	private string datatmp = string.Empty;
	BluetoothDeviceScript bluetoothDeviceScript;
	bool ble_disenble=false;
	private static string deviceName = string.Empty;
	GameObject shoot_obj;
 
	string mac_type;

	string argun_mac;

	string argun_username;

	static Action<string> fy=null;
	static Action<string> fz=null;

	// Use this for initialization
	void Start ()
	{
		 _instace = this;
		 DontDestroyOnLoad(this.gameObject);
		Init();
		
	}
    

	void Init(){
		bluetoothDeviceScript=BluetoothLEHardwareInterface.Initialize(true, false, null, null);


		Invoke("ScanBLE",1);
	}


	void ScanBLE(){
		BluetoothLEHardwareInterface.ScanForPeripheralsWithServices (null, (address, name) => {
			// Names must match exactly; the address goes into the static deviceName that Connect
			// and the subscription both use.
			if (name.Equals ("ARGUNBTN")||name.Equals ("Garlevan")) {
				BluetoothLEHardwareInterface.StopScan();
				deviceName = address;

				Connect();
				// Canvas/BLEText has to exist when a match is found, or this lookup fails.
				GameObject.Find("Canvas").transform.Find("BLEText").GetComponent<Text>().text = "链接成功";
             
			}


		}, 
		                                               (address, name, rssi, advertisingInfo) => {
			if (name.Equals ("ARGUNBTN")||name.Equals ("Garlevan")) {
				BluetoothLEHardwareInterface.StopScan();
				deviceName = address;

				Connect();
                GameObject.Find("Canvas").transform.Find("BLEText").GetComponent<Text>().text = "链接成功";
             
			}
               
		});
	}

	void Connect(){
		BluetoothLEHardwareInterface.ConnectToPeripheral (deviceName,
                                         (connectAction) => {
			ble_connet = true;

		},
		                                          (address,name) => {
			Invoke("GetButtonBLEData",1);
		},
                                         null,
		                                          null);
	}

	/// <summary>
	/// 获取按钮数据
	/// </summary>
	void GetButtonBLEData(){
		BluetoothLEHardwareInterface.SubscribeCharacteristic(deviceName,"FFF0","FFF3",(characteristic)=>{},(characteristic,maData)=>{
			// Only the third byte is read; values other than 0 and 1 send nothing.
			byte buttonState=maData[2];

			// The lookup repeats while the cache is null; a "shoot" destroyed with an earlier
			// scene compares equal to null, so the new scene's object is found.
			if(shoot_obj == null)
				shoot_obj = GameObject.Find("shoot");
			if(shoot_obj!=null)
			{
				if(buttonState==0)//松开
				{
					shoot_obj.SendMessage("PullUp");
				}
				else if(buttonState==1)//按下
				{
					shoot_obj.SendMessage("PullDown");
				}
			}

		});
	}
	

	/// <summary>
	/// Writes bytes as two-digit uppercase hex joined by colons, so {0x0A, 0xFF} gives "0A:FF";
	/// null gives an empty string.
	/// </summary>
	public static string ToHexString(byte[] bytes) {
		string hexString = string.Empty; 
		if (bytes != null) 
		{ 
			System.Text.StringBuilder strB = new System.Text.StringBuilder(); 
			
			for (int i = 0; i < bytes.Length; i++) 
			{ 
				if(i!=bytes.Length-1)
				{
					strB.Append(bytes[i].ToString("X2")+":"); 
				}
				else
				{
					strB.Append(bytes[i].ToString("X2")); 
				}
            
			} 
			hexString = strB.ToString(); 
		} 
		return hexString; 
	}

}
