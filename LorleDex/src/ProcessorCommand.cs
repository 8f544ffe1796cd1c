/*
 * These are single-byte command codes written partly in decimal and partly in hex, so SAVE = 16 is
 * 0x10 and SCREEN_DATA = 0x55 is 85.
 */
namespace LorleDex {
    public enum ProcessorCommand : byte {
        CONNECT = 1,

        SOURCE_FORMAT = 0x3,
        FACTORY_SET = 0x4,
        SYSTEM_SYNC = 0x5,

        SWITCH_EFFECT = 6, // 输入切换特效
        BACKUP_INPUT = 8, // 预录入
        SWITCH_INPUT = 9, // 激活


        SAVE = 16,
        USERMODE = 17,
        IMAGEFREEZE = 18,
        IMAGECOLOR_SINGLE = 32,
        IMAGECOLOR_ALL = 33,

        /// <summary>
        /// VGAAUTO and SETVGAPARA both equal 35, so once cast to or from a byte they are the same
        /// value.
        /// </summary>
        VGAAUTO = 35,
        SETVGAPARA = 35,
        GETVGAPARA = 36,
        LOCKVGAPARA = 37,
        UNLOCKVGAPARA = 38,

        OUTBLACK = 48,

        VOICE_SETUP = 50, // 音量
        SHARPNESS_SETUP = 51, // 锐度

        //==========================
        // 定时控制
        //==========================
        TIMESCHEDULE_SYNC = 91,// 添加定时计划
        TIMESCHEDULE_DELETE = 92,// 删除定时计划
        EN_DISABLE_SCHEDULE = 118,// 停用定时计划
        //===============  MST  
        EXPORT_DATA = 0x87,
        EXPORT_DATA_QUIT = 0x88,
        //================ Sender
        GET_CONTROL_MODE = 0xB0,
        SET_CONTROL_MODE = 0xB1,
        SET_PORT_PARAM = 0xB2,
        /// <summary>
        /// 0XB3 and 0XB4 are ordinary hex literals, and the uppercase X leaves their values at 179
        /// and 180.
        /// </summary>
        N_MODE_LEARN_START = 0XB3,
        N_MODE_LEARN_RESULT = 0XB4,
        //================ USB
        SETUSB_PLAYRESUME = 0xA1,
        USB_FILE_PLAY = 0xA8,
        SETUSB_PLAYMODE = 0xA9,
        /// <summary>
        /// 0xAA is the same byte as MST_COMMAND.FILE_LIST.
        /// </summary>
        USB_FILE_NAME = 0xAA,

        TIMESCHEDULE_SETTIME = 0xD7,// 设时间

        WRITE_COMPANY_FLAG = 0xFA,

        SCREEN_DATA = 0x55,
        WINDOW_DATA = 0x66,
    }
}
