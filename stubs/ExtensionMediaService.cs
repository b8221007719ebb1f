// Stand-in for the console's media service (its renderer and camera link): it opens no stream, but
// marks each window it shows video in with a dark placeholder naming the handle and unit, keeps
// which unit each handle shows, and prints every call with its arguments and answer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types;

namespace Alredor.Ssm.Sdk.Extension.Services
{
    public class ExtensionMediaService
    {
        private readonly Dictionary<uint, (Guid UnitId, Control Window)> videos = new Dictionary<uint, (Guid, Control)>();
        private uint lastHandle;

        /// <summary>
        /// Opens the unit's video in the window and answers its handle, or 0 when nothing opened.
        /// </summary>
        public uint ShowVideo(IntPtr window, Guid unitId, bool start)
        {
            uint handle = 0;
            if (unitId != Guid.Empty)
            {
                handle = ++lastHandle;
                Control control = Control.FromHandle(window);
                videos[handle] = (unitId, control);
                if (control != null)
                {
                    control.BackColor = Color.Black;
                    control.Paint -= DrawPlaceholder;
                    control.Paint += DrawPlaceholder;
                    control.Invalidate();
                }
            }
            Console.WriteLine($"ShowVideo({window}, {unitId}, {start}) = {handle}");
            return handle;
        }

        public void CloseVideo(uint handle)
        {
            Console.WriteLine($"CloseVideo({handle})");
            if (!videos.TryGetValue(handle, out var video))
            {
                return;
            }
            videos.Remove(handle);
            // The window stays marked while another open handle still shows in it.
            if (video.Window != null && !videos.Values.Any(other => other.Window == video.Window))
            {
                video.Window.Paint -= DrawPlaceholder;
                video.Window.ResetBackColor();
                video.Window.Invalidate();
            }
        }

        /// <summary>
        /// Answers OK when the unit has a video open here, as a camera that is streaming.
        /// </summary>
        public RES_CODE PerformPtzAction(Guid unitId, PTZ_COMMAND command, PTZ_ACTION action, int value)
        {
            RES_CODE result = videos.Values.Any(video => video.UnitId == unitId) ? RES_CODE.EV_RES_CODE_OK : RES_CODE.EV_RES_CODE_FAIL;
            Console.WriteLine($"PerformPtzAction({unitId}, {command}, {action}, {value}) = {result}");
            return result;
        }

        private void DrawPlaceholder(object sender, PaintEventArgs e)
        {
            foreach (KeyValuePair<uint, (Guid UnitId, Control Window)> video in videos)
            {
                if (video.Value.Window == sender)
                {
                    e.Graphics.DrawString($"Video {video.Key}\n{video.Value.UnitId}", SystemFonts.DefaultFont, Brushes.White, 4, 4);
                }
            }
        }
    }
}
