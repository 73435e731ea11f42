/*
 * Holds the TCP/IP transport for one target: two Winsock socket handles, one for the phone service
 * and one for the TPG app, plus a selection flag and a UID string. Selecting opens the phone
 * socket and deselecting closes it. Connect opens both sockets on ports looked up through ADB, and
 * Disconnect closes both. Each handle is -1 whenever its socket is closed, and the disconnect
 * methods rely on that to skip a socket that is not open. ApiDevice_TCPIP drives these calls, and
 * LogPacket formats one call's name, result code and named arguments for the packet log.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using QDCMTYPES;
using LANROREX.MDPDataModels;

namespace LANROREX
{
    partial class QDCMDevice_TCPIP : IQDCMDevice, IDisposable
    {
        protected string _uid;
        protected bool _selected;
        protected bool _enableMsgBoxes;

        protected string   _ipAddress;
        protected int      _tcpPort;
        protected int      _tpgPort;
        /// <summary>
        /// Native socket handles: the constructor sets -1 to mean closed, and the disconnect
        /// methods restore that value after teardown.
        /// </summary>
        protected unsafe int _tcpSocket;
        protected unsafe int _tpgSocket;

        public virtual void   HandleSelect()
        {
            if (!IsSelected())
            {
                // The flag is set before the connect attempt, so a failed connect still leaves the
                // device selected and is only logged; a call made while already selected does
                // nothing.
                _selected = true;

                // Connect ethernet socket with phone
                if (!ConnectPhone(_tcpPort))
                {
                    DBG.Log(String.Format("Error: Unable to connect to phone using port: {0}", _tcpPort));
                }
            }
        }
        public virtual void   HandleDeselect()
        {
            if (IsSelected())
            {
                // Clears the flag and closes only the phone socket; the TPG socket stays open.
                _selected = false;

                // Disconnect from phone
                DisconnectPhone();
            }
        }
        public virtual bool   IsSelected()
        {
            return _selected;
        }

        public virtual void   SetEnableMsgBoxes(bool value)
        {
            _enableMsgBoxes = value;
        }

        public virtual string GetUid()
        {
            return _uid;
        }
        public virtual void   SetUid(string val)
        {
            _uid = val;
        }

        public virtual uint   GetESN()
        {
            Debug.Assert(false);
            return 0;
        }

        public QDCMDevice_TCPIP(string ipAddress, int tcpPort, int tpgPort)
        {
            // Connect later overwrites both ports with values read from ADB.
            _ipAddress  = ipAddress;
            _tcpPort    = tcpPort;
            _tpgPort    = tpgPort;
            _tcpSocket  = -1;
            _tpgSocket  = -1;
        }
        protected unsafe virtual void Dispose(bool disposing)
        {
            // Both paths deselect a selected device, which closes the phone socket; neither path
            // touches the TPG socket.
            if (disposing)
            {
                Dispose_DisposingPart();
            }
            else
            {
                Dispose_NotDisposingPart();
            }
        }
        public void     Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose_DisposingPart()
        {
            if (_selected)
                HandleDeselect();
        }

        private void Dispose_NotDisposingPart()
        {
            if (_selected)
                HandleDeselect();
        }

        public virtual void TestFxn(uint flags)
        {
        }

        /*
            disp_api_get_num_composition_active_layers_ptr
        */
        public virtual unsafe int disp_api_get_num_composition_active_layers(ulong hctx, uint disp_id, uint * num_layers, uint * flags)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            disp_api_get_composition_layer_info_ptr
        */
        public virtual unsafe int disp_api_get_composition_layer_info(ulong hctx, uint disp_id, comp_info_layer_info * info)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            disp_api_get_global_gamma_ptr
        */
        public virtual unsafe int disp_api_get_global_gamma(ulong hctx, uint disp_id, global_gamma_type * gamma, uint * flags)
        {
            return -3;
        }

        /*
            disp_api_set_global_gamma_ptr
        */
        public virtual          int disp_api_set_global_gamma(ulong hctx, uint disp_id, global_gamma_type gamma, uint flags)
        {
            return -3;
        }

        /*
            disp_api_get_source_pcc_config_ptr
        */
        public virtual unsafe int disp_api_get_source_pcc_config(ulong hctx, uint disp_id, ulong layer_id, uint * enable, pcc_coeff_data * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_pcc_config_ptr
        */
        public virtual unsafe int disp_api_set_source_pcc_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, pcc_coeff_data * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_igclut_config_ptr
        */
        public virtual unsafe int disp_api_get_source_igclut_config(ulong hctx, uint disp_id, ulong layer_id, uint * enable, lut_info * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_igclut_config_ptr
        */
        public virtual unsafe int disp_api_set_source_igclut_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, lut_info * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_pa_range_ptr
        */
        public virtual unsafe int disp_api_get_source_pa_range(ulong hctx, uint disp_id, ulong layer_id, disp_pa_range * range)
        {
            return -3;
        }

        /*
            disp_api_get_source_pa_config_ptr
        */
        public virtual unsafe int disp_api_get_source_pa_config(ulong hctx, uint disp_id, ulong layer_id, uint * enable, disp_pa_config * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_pa_config_ptr
        */
        public virtual unsafe int disp_api_set_source_pa_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, disp_pa_config * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_memory_color_range_ptr
        */
        public virtual unsafe int disp_api_get_source_memory_color_range(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_range * range)
        {
            return -3;
        }

        /*
            disp_api_get_source_memory_color_config_ptr
        */
        public virtual unsafe int disp_api_get_source_memory_color_config(ulong hctx, uint disp_id, ulong layer_id, uint * enable, disp_mem_col_type col, disp_mem_color_config * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_memory_color_config_ptr
        */
        public virtual unsafe int disp_api_set_source_memory_color_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, disp_mem_col_type col, disp_mem_color_config * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_dither_strength_config_ptr
        */
        public virtual unsafe int disp_api_get_source_dither_strength_config(ulong hctx, uint disp_id, ulong layer_id, uint * enable, dither_coeff_data * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_dither_strength_config_ptr
        */
        public virtual unsafe int disp_api_set_source_dither_strength_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, dither_coeff_data * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_memory_color_protection_ptr
        */
        public virtual unsafe int disp_api_get_source_memory_color_protection(ulong hctx, uint disp_id, ulong layer_id, uint * enable, uint * prot, uint * flags)
        {
            return -3;
        }

        /*
            disp_api_set_source_memory_color_protection_ptr
        */
        public virtual          int disp_api_set_source_memory_color_protection(ulong hctx, uint disp_id, ulong layer_id, uint enable, uint prot, uint flags)
        {
            return -3;
        }

        /*
            disp_api_set_source_memory_color_config_offset_ptr
        */
        public virtual unsafe int disp_api_set_source_memory_color_config_offset(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_config_offset * cfg)
        {
            return -3;
        }

        /*
            disp_api_get_source_memory_color_config_offset_ptr
        */
        public virtual unsafe int disp_api_get_source_memory_color_config_offset(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_config_offset * cfg)
        {
            return -3;
        }

        /*
            disp_api_set_source_memory_color_range_ptr
        */
        public virtual unsafe int disp_api_set_source_memory_color_range(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_range * range)
        {
            return -3;
        }

        /*
            disp_api_set_source_six_zone_protection_ptr
        */
        public virtual          int disp_api_set_source_six_zone_protection(ulong hctx, uint disp_id, ulong layer_id, uint enable, uint level, uint flags)
        {
            return -3;
        }

        /*
            _disp_api_prepare_request_payload
        */
        public virtual unsafe int _disp_api_prepare_request_payload(_Device_TLPPkt_Info * pTLPPktInfo)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            _disp_api_process_response_payload
        */
        public virtual unsafe int _disp_api_process_response_payload(_Device_TLPPkt_Info * pTLPPktInfo)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            disp_api_impl_prototype_fxn
        */
        public virtual int disp_api_impl_prototype_fxn()
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            _disp_api_allocate_tlp_pkt
        */
        public virtual unsafe void _disp_api_allocate_tlp_pkt(_Device_TLPPkt_Info * pTLPPktInfo, ushort eSubSysCmdID)
        {
        }

        /*
            _disp_api_deallocate_tlp_pkt
        */
        public virtual unsafe void _disp_api_deallocate_tlp_pkt(_Device_TLPPkt_Info * pTLPPktInfo)
        {
        }

        /*
            _disp_api_tlp_process
        */
        public virtual unsafe int _disp_api_tlp_process(_Device_TLPPkt_Info * pTLPPktInfo)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            _disp_api_decode_response_pkt
        */
        public virtual unsafe int _disp_api_decode_response_pkt(_Device_TLPPkt_Info * pTLPPktInfo, void * uRxPacket, uint * puResponseSize)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            _disp_api_process_response_pkt
        */
        public virtual unsafe int _disp_api_process_response_pkt(_Device_TLPPkt_Info * pTLPPktInfo)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            Send_TLPPacket
        */
        public virtual unsafe int Send_TLPPacket(void * pRequestPkt, uint uRequestPktSize, void * pResponsePkt, uint * puResponsePktSize)
        {
            Debug.Assert(false);
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            Test_Verctor_Request_Payload_Prep
        */
        public virtual unsafe void Test_Verctor_Request_Payload_Prep(_Device_TLPPkt_Info * pTLPPktInfo)
        {
        }

        /*
            Test_Verctor_Response_Payload_Validate
        */
        public virtual unsafe int Test_Verctor_Response_Payload_Validate(_Device_TLPPkt_Info * pTLPPktInfo)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            Test_Vector_Exec
        */
        public virtual int Test_Vector_Exec(uint uTestVectorId)
        {
            return (int)DISP_ERR.DISP_ERR_OK;
        }

        /*
            Connect
            This is physically connecting
        */
        public bool   Connect()
        {
            // Ports are looked up again on every call and overwrite the stored ones, so a later
            // HandleSelect reconnects the phone on the port found here.
            _tcpPort = ADB.SocketService.GetPortId();
            _tpgPort = ADB.TPGApp.GetPortId();

            // A negative port id from either lookup fails the whole connect before any socket is
            // opened.
            if ((_tcpPort >= 0) && (_tpgPort >= 0))
            {
                // Connect ethernet socket with phone
                if (!ConnectPhone(_tcpPort)) {
                    return false;
                }
                // Connect ethernet socket with TPGApp
                if (ConnectToTPG(_tpgPort) == true)
                {
                    return true;
                }
            }
            // Reached when a lookup or the TPG connect fails; after a TPG failure the phone socket
            // opened above stays open until DisconnectPhone runs.
            return false;
        }
        /*
            Disconnect
            This is physically discoonecting
        */
        public void   Disconnect()
        {
            DisconnectPhone();
            DisconnectTPG();
        }

        /*
            ConnectPhone
        */
        public bool ConnectPhone(int port)
        {
            int iResult;

            Debug.Assert(!String.IsNullOrEmpty(_ipAddress));

            // Negative ports are rejected before any socket call; port 0 and above are passed
            // through.
            if (port < 0)
            {
                DBG.Log(String.Format("Error: Invalid port and/or IpAddress {0}:{1}", _ipAddress, port));
                return false;
            }

            // ConnectToSocket writes the new handle into _tcpSocket through ref; a negative return
            // counts as failure and is logged with its value.
            if ((iResult = ConnectToSocket(ref _tcpSocket, _ipAddress, port)) < 0)
            {
                DBG.Log(String.Format("Error ({0}): Unable to connect to phone {1}:{2}", iResult, _ipAddress, port));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same steps as ConnectPhone but for _tpgSocket; it is used both by Connect and by
        /// ApiDevice_TCPIP.EngageForCalibration.
        /// </summary>
        public bool ConnectToTPG(int port)
        {
            int iResult;

            Debug.Assert(!String.IsNullOrEmpty(_ipAddress));

            if (port < 0)
            {
                DBG.Log(String.Format("Error: Invalid port and/or IpAddress {0}:{1}", _ipAddress, port));
                return false;
            }

            // A negative result leaves the method returning false with the error code logged.
            if ((iResult = ConnectToSocket(ref _tpgSocket, _ipAddress, port)) < 0)
            {
                DBG.Log(String.Format("Error ({0}): Unable to connect to TPG {1}:{2}", iResult, _ipAddress, port));
                return false;
            }

            return true;
        }
        /*
            DisconnectPhone
        */
        public unsafe void   DisconnectPhone()
        {
            int iSocket = _tcpSocket;
            // The early return makes a repeated call a no-op, so each open socket is shut down,
            // closed and cleaned up once.
            if (iSocket == -1) {
                return;
            }

            // SD_BOTH is the Winsock value that stops both sending and receiving before the handle
            // is closed.
            const int SD_BOTH = 2;
            // shutdown socket.
            NativeMethod.shutdown(((uint)_tcpSocket), SD_BOTH);

            // close socket.
            NativeMethod.closesocket((uint)_tcpSocket);

            // sleep till needed cleanup.
            NativeMethod.Sleep(100);

            // cleanup.
            NativeMethod.WSACleanup();

            // Marks the socket closed for the check above and for the next connect.
            _tcpSocket = -1;
        }
        /*
            DisconnectTPG
        */
        public unsafe void   DisconnectTPG()
        {
            int iSocket = _tpgSocket;
            // Same teardown as DisconnectPhone but without the 100 ms pause before WSACleanup.
            if (iSocket == -1) {
                return;
            }

            const int SD_BOTH = 2;
            // shutdown socket.
            NativeMethod.shutdown(((uint)_tpgSocket), SD_BOTH);

            // close socket.
            NativeMethod.closesocket((uint)_tpgSocket);

            // cleanup.
            NativeMethod.WSACleanup();

            // Marks the TPG socket closed, so a later DisconnectTPG call returns at once.
            _tpgSocket = -1;
        }

        protected void LogPacket(MethodBase method, int resp, ValueType[] @params)
        {
            // Every element of @params must be a boxed FuncArgLog, because the loop below casts
            // each one to read its name and value.
            int numOfParameters = @params.Length;
            if (numOfParameters == 0)
            {
                DBG.Log("packet", method.Name + ": logging parameters is zero");
                return;
            }

            object[]    strfmt = new object[numOfParameters * 2];
            // Only a response equal to TPG_Error.SUCCESS is labelled SUCCESS; any other code is
            // FAILURE, and the raw code is logged as well.
            string      rs     = (resp == (int)NativeMethod.TPG_Error.SUCCESS) ? "SUCCESS" : "FAILURE";

            // Function name & Response Code & time_stamp
            string mls = method.Name + "(): " + rs;
            DateTime time_stamp = DateTime.Now;
            mls += "\ntime_stamp: " + time_stamp.ToString();
            int erc = resp;
            mls += "\nresp_code (" + erc.ToString() + ")\n";

            // Each packet's member
            mls += "packet details:" + '\n';

            // traverse @params, prepare msg & strfmt.
            int i = 0, k = 0;
            while (i < @params.Length)
            {
                // Example: with two parameters the loop appends lines with {0}={1} and {2}={3} and
                // fills strfmt as name0, value0, name1, value1, which String.Format then
                // substitutes.
                mls += "   {" + k + "}={" + (k + 1) + "}" + ", \n";
                strfmt[k] = ((FuncArgLog)@params[i]).name;
                strfmt[k + 1] = ((FuncArgLog)@params[i]).value;
                i++;
                k += 2;
            }

            DBG.Log("packet", String.Format(mls, strfmt));
        }
    }
}
