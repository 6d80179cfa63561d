// Stand-in for the Core Audio wrapper's MMDeviceEnumerator: hands the calls on to NAudio.Wasapi, turning this namespace's enums into NAudio's (same native values).
using NAudio.CoreAudioApi;

namespace CoreAudioApi
{
    public class MMDeviceEnumerator
    {
        private readonly NAudio.CoreAudioApi.MMDeviceEnumerator Enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();

        public MMDeviceCollection EnumerateAudioEndPoints(EDataFlow dataFlow, EDeviceState dwStateMask)
        {
            return Enumerator.EnumerateAudioEndPoints((DataFlow)dataFlow, (DeviceState)dwStateMask);
        }

        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return Enumerator.GetDefaultAudioEndpoint((DataFlow)dataFlow, (Role)role);
        }
    }
}
