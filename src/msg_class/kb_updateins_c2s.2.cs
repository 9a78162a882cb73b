/*
 * Holds one message body of four fields and converts it to and from an OctetsStream. Marshal
 * writes msgid, auth, heroid and ins in that order, and Unmarshal reads them back in the same
 * order. The two methods must change together, or the fields will be misread.
 */
namespace msg_class{
    public class kb_updateins_c2s{
        public class Data:INetData{
            private ushort _msgid;
            private msg_class.http_auth _auth;
            private ushort _heroid;
            private uint _ins;
            public Data()
            {
            }
            /// <summary>
            /// Sets only msgid and ins; heroid stays 0 and auth stays null until they are assigned.
            /// </summary>
            public Data(ushort msgid, uint ins)
            {
                this._msgid = msgid;
                this._ins = ins;
            }
            public ushort msgid {
                get {
                    return this._msgid;
                }
                set {
                    this._msgid = value;
                }
            }
            public msg_class.http_auth auth {
                get {
                    return this._auth;
                }
                set {
                    this._auth = value;
                }
            }
            public ushort heroid {
                get {
                    return this._heroid;
                }
                set {
                    this._heroid = value;
                }
            }
            public uint ins {
                get {
                    return this._ins;
                }
                set {
                    this._ins = value;
                }
            }
            public OctetsStream Marshal(OctetsStream _os_)
            {
                _os_.marshal(_msgid);
                _os_.marshal(_auth);
                _os_.marshal(_heroid);
                _os_.marshal(_ins);
                return _os_;
            }
            public OctetsStream Unmarshal(OctetsStream _os_)
            {
                _msgid=_os_.unmarshal_uint16();
                // A fresh http_auth reads its own bytes, and the stream it returns is used for the
                // remaining fields.
                _auth=new msg_class.http_auth();        _os_=_auth.Unmarshal(_os_);
                _heroid=_os_.unmarshal_uint16();
                // ins is read as 32 bits, while the two ushort fields are read as 16 bits each.
                _ins=_os_.unmarshal_uint32();
                return _os_;
            }
        }
    }
}
