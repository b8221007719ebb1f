// Stand-in for the console's plug-in SDK: the common types the plug-in names.
using System;

namespace Alredor.Ssm.Common.Types
{
    public enum RES_CODE
    {
        EV_RES_CODE_OK,
        EV_RES_CODE_FAIL
    }

    public enum PTZ_COMMAND
    {
        PTZ_CMD_CONTINUOUS,
        PTZ_CMD_PRESET
    }

    public enum PTZ_ACTION
    {
        PTZ_ACT_UP,
        PTZ_ACT_DOWN,
        PTZ_ACT_LEFT,
        PTZ_ACT_RIGHT,
        PTZ_ACT_ZOOM_IN,
        PTZ_ACT_ZOOM_OUT,
        PTZ_ACT_STOP,
        PTZ_ACT_HOME,
        PTZ_ACT_PRESET
    }
}

namespace Alredor.Ssm.Common.Types.Units
{
    public class SsmUnit
    {
        public Guid UnitId { get; set; }
        public string Name { get; set; }
    }

    public class SsmCamera : SsmUnit
    {
    }
}

namespace Alredor.Ssm.Common.Types.Events
{
    public class SsmEvent
    {
    }
}

namespace Alredor.Ssm.Common.Types.Media
{
    public class SsmMedia
    {
    }
}
