// Stand-in for the Core Audio wrapper's device, volume and meter classes: NAudio.Wasapi's classes of the same names, with the same members, serve under these names.
global using MMDevice = NAudio.CoreAudioApi.MMDevice;
global using MMDeviceCollection = NAudio.CoreAudioApi.MMDeviceCollection;
global using AudioVolumeNotificationData = NAudio.CoreAudioApi.AudioVolumeNotificationData;
