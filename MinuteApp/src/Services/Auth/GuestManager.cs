/*
 * Signs in a guest by handing back a user record whose id is this device's identifier, read once
 * and then reused from Settings.
 */
using MinuteApp.Models;
using Xamarin.Auth;
using Prism.Ioc;
using MinuteApp.Shared;
using System;
using Xamarin.Forms;
using MinuteApp.Services.Auth;
using Rg.Plugins.Popup.Services;
using PopupPage = Rg.Plugins.Popup.Pages.PopupPage;
using MinuteApp.Views;
using MinuteApp.Core;
using Newtonsoft.Json;

namespace MinuteApp.Services.Auth
{
    public class GuestManager : IGuestManager
    {
        readonly IDevice _device;

        public GuestManager(IDevice device)
        {
            _device = device;


        }

        public ExternalUser Login()
        {
            // Email and UserName stay null; Token and Name are both the fixed text "Guest".
            return new ExternalUser()
            {
                Id = GetDeviceId(),
                Token = "Guest",
                Name = "Guest"
            };
        }

        string GetDeviceId()
        {
            var deviceid = Settings.Current.DeviceId;
            // Only a null or empty cached id triggers a lookup; afterwards the stored value is
            // returned.
            if (string.IsNullOrEmpty(deviceid))
            {
                try
                {
                    deviceid = _device.DeviceId;
                }
                catch (Exception ex)
                {
                    // If reading the device id throws, the error is logged and a random Guid is
                    // used instead, saved below so later calls reuse it.
                    App.Current.ResolveLogger()?.Error(ex, "GuestLogin.GetDeviceId");
                    deviceid = Guid.NewGuid().ToString();
                }
                Settings.Current.DeviceId = deviceid;
            }
            return deviceid;
        }

        public void Logout()
        {
            
        }
    }
}
