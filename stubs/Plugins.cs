// Stand-in for the Plugin.Permissions and Plugin.Media plugins, the phone's permission system and
// camera, which the package registry here does not serve. It holds only what the app calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Camera, Storage }

    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }
}

namespace Plugin.Permissions
{
    public class CrossPermissions
    {
        public static CrossPermissions Current { get; set; } = new CrossPermissions();

        // The status the phone holds for each permission; Unknown until set.
        public Dictionary<Permission, PermissionStatus> Statuses { get; } = new Dictionary<Permission, PermissionStatus>();

        // The user's reply when the app asks; a permission without one had its dialog dismissed.
        public Dictionary<Permission, PermissionStatus> Replies { get; } = new Dictionary<Permission, PermissionStatus>();

        public async Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            await Task.Yield();
            return Statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown;
        }

        public async Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            await Task.Yield();
            var response = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                if (Replies.TryGetValue(permission, out var reply))
                    response[permission] = Statuses[permission] = reply;
            }
            return response;
        }
    }
}

namespace Plugin.Media
{
    public class CrossMedia
    {
        public static CrossMedia Current { get; set; } = new CrossMedia();

        public bool IsInitialized { get; private set; }

        public Task<bool> Initialize()
        {
            IsInitialized = true;
            return Task.FromResult(true);
        }
    }
}
