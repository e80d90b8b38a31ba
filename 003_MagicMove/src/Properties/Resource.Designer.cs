//------------------------------------------------------------------------------
// The strongly typed class of Resource.resx: one property per string, read from the
// MagicMove.Properties.Resource resources in the current UI culture.
//------------------------------------------------------------------------------

using System.Resources;

namespace MagicMove.Properties
{
    internal class Resource
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("MagicMove.Properties.Resource", typeof(Resource).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static string err_failed_to_save => ResourceManager.GetString("err_failed_to_save");
        internal static string err_file_not_found => ResourceManager.GetString("err_file_not_found");
        internal static string grid_trans => ResourceManager.GetString("grid_trans");
        internal static string how_1_desc => ResourceManager.GetString("how_1_desc");
        internal static string how_1_title => ResourceManager.GetString("how_1_title");
        internal static string how_2_desc => ResourceManager.GetString("how_2_desc");
        internal static string how_2_title => ResourceManager.GetString("how_2_title");
        internal static string how_3_desc => ResourceManager.GetString("how_3_desc");
        internal static string how_3_title => ResourceManager.GetString("how_3_title");
        internal static string how_4_desc => ResourceManager.GetString("how_4_desc");
        internal static string how_4_desc_2 => ResourceManager.GetString("how_4_desc_2");
        internal static string how_4_desc_3 => ResourceManager.GetString("how_4_desc_3");
        internal static string how_4_desc_small => ResourceManager.GetString("how_4_desc_small");
        internal static string how_4_title => ResourceManager.GetString("how_4_title");
        internal static string how_btn_got_it => ResourceManager.GetString("how_btn_got_it");
        internal static string how_btn_next => ResourceManager.GetString("how_btn_next");
        internal static string pairing_sub => ResourceManager.GetString("pairing_sub");
        internal static string per_sub => ResourceManager.GetString("per_sub");
        internal static string snack_can_not_upload => ResourceManager.GetString("snack_can_not_upload");
        internal static string snack_link => ResourceManager.GetString("snack_link");
        internal static string snack_unsupported => ResourceManager.GetString("snack_unsupported");
        internal static string snack_upload => ResourceManager.GetString("snack_upload");
        internal static string snack_upload_single => ResourceManager.GetString("snack_upload_single");
        internal static string status_connecting => ResourceManager.GetString("status_connecting");
        internal static string trans_completed => ResourceManager.GetString("trans_completed");
        internal static string trans_failed => ResourceManager.GetString("trans_failed");
        internal static string trans_progress => ResourceManager.GetString("trans_progress");
        internal static string trans_success => ResourceManager.GetString("trans_success");
    }
}
