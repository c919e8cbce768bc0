/*
 * Holds a network request's outcome as a server code, read from a packet or given directly, and a
 * locally set client code. A result is OK only when the server code is below 10000 and the client
 * code is zero. GetMessage shows a generic string when both codes are zero and the client message
 * when only the client code is set. Otherwise it shows a server message looked up by code in
 * ServerAlertStringTBL, falling back to generic text with the code and packet name.
 */
using UnityEngine;
using System;

using Manage;

namespace Net
{
    public struct Result
    {
        public const ushort CLIENT_CUSTOM_1002 = 1002;

        private ushort mServerCode;
        private ushort mClientCode ;
        private String mPacketName;
        
        /// <summary>
        /// The server code is the next 16-bit value, so a read of -1 becomes 65535 after the cast.
        /// The packet name comes from the reader's server and packet type: a GSERVER packet gives
        /// "PROTOCOL_TYPE." plus the enum name, and any other server type leaves it null.
        /// </summary>
        public Result(PacketRead reader)
        {
            mServerCode = (ushort)reader.ReadInt16();
            mClientCode = 0;
            mPacketName = null;

            switch( (SERVER_TYPE)reader.GetServerType() )
            {
            case SERVER_TYPE.GSERVER:
                mPacketName = string.Format("PROTOCOL_TYPE.{0}", ((PROTOCOL_TYPE)reader.GetPacketType()).ToString() );
                break;
            case SERVER_TYPE.ASERVER:
                mPacketName = string.Format("PROTOCOL_TYPE_AX.{0}", ((PROTOCOL_TYPE_AX)reader.GetPacketType()).ToString() );
                break;
            case SERVER_TYPE.CSERVER:
                mPacketName = string.Format("PROTOCOL_TYPE_CX.{0}", ((PROTOCOL_TYPE_CX)reader.GetPacketType()).ToString() );
                break;
            case SERVER_TYPE.CHAMPSERVER:
                mPacketName = string.Format("PROTOCOL_TYPE_CHX.{0}", ((PROTOCOL_TYPE_CHX)reader.GetPacketType()).ToString() );
                break;
            }
        }

        public Result( ushort _server, ushort _client )
        {
            mServerCode = _server;
            mClientCode = _client;
            mPacketName = null;
        }

        public Result( string packetName, ushort _client )
        {
            mServerCode = 0;
            mClientCode = _client;
            mPacketName = packetName;
        }

        /// <summary>
        /// This is also the key GetServerMessage uses for the alert table lookup.
        /// </summary>
        public ReturnCode returnCode
        {
            get { return (ReturnCode)mServerCode; }
        }

        public ushort server
        {
            get { return mServerCode; }
        }
        
        public ushort client
        {
            get { return mClientCode; }
        }
        
        public bool isOK
        {
            get { return (isServerOK && isClientOK); }
        }

        /// <summary>
        /// Codes 1 to 9999 still pass, so server 500 with client 0 is OK, yet GetMessage shows a
        /// server message for it because it only tests for zero.
        /// </summary>
        public bool isServerOK
        {
            get {
                return (server < 10000); //서버에서 내려준 에러코드가 없을 경우
            }
        }        
        
        public bool isClientOK
        {
            get { return (client == 0); }
        }
        
        /// <summary>
        /// Each of these returns a new value with server code 0 and differs only in the client
        /// code; all but OK make isClientOK false.
        /// </summary>
        public static Result OK
        {
            get { return new Result(0, 0); }
        }
        
        public static Result Failed
        {
            get { return new Result(0, 65535); }
        }

        public static Result Locked
        {
            get { return new Result( 0, 65534 ); }
        }

        public static Result Unlocked
        {
            get { return new Result( 0, 65533 ); }
        }

        private void Log()
        {            
            if( 10000 <= server || (0<client && client<65535) )
            {
                Debug.LogErrorFormat( "[NETWORK] {0} >> {1} :: ( S{2}, C{3} )",
                                     GetMessage(),
                                     mPacketName,
                                     mServerCode,
                                     mClientCode);
            }
        }
        
        /// <summary>
        /// Result is a struct, so these setters change only the copy they are called on; a value
        /// returned from a property or passed by value keeps its old codes.
        /// </summary>
        public void SetServerResult( ushort server )
        {
            mServerCode = server;
        }
        
        public void SetClientResult( ushort client )
        {
            mClientCode = client;
        }        
        
        /// <summary>
        /// Declared with new, this hides rather than overrides, so calls through object use the
        /// default struct text, not "server/client".
        /// </summary>
        public new string ToString()
        {
            return string.Format( "{0}/{1}", server, client );
        }
        
        public void DefaultMessage()
        {                   
            Debug.LogErrorFormat( "[NET] ({2}) Result code is [ {0} ( {1} ) ] ", returnCode, mServerCode, mPacketName );
        }
        
        public string GetMessage()
        {
            if( server == 0 )
            {                
                return( client == 0 ) ?  string.Format("{0}\n( {1} )", Utility.GetString(999018), mPacketName)
                                     :   GetClientMessgae();
            }
            
            return GetServerMessage();
        } 
        
        private string GetServerMessage()
        {
            // An empty string means the table has no entry for this code, which selects the
            // fallback showing the ReturnCode and packet name.
            string msg = ServerAlertStringTBL.GetString((int)returnCode );    
            if( string.IsNullOrEmpty(msg) )
           { 
                return string.Format("{0}\n( {2} :: S{1} )", Utility.GetString(999018), returnCode, mPacketName );
            }
            else
            {
                return msg;
            }
        }

        public string GetClientMessgae()
        {
            // 65534 is the client code of Locked, so locked results get a fixed inline message
            // instead of the generic text.
            if( client == 65534 )
            {
                return string.Format( "{0} ( C{1} )", "해당 패킷이 잠겨있습니다.", (ushort)client );
            }
            
            return string.Format("{0}\n( {2} :: C{1} )", Utility.GetString(999018), client, mPacketName);
        }    
    }   
}
