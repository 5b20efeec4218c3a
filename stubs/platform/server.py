#!/usr/bin/env python3
"""Platform stand-in for EasyMonitor: plays the remote platforms the program talks to, on 127.0.0.1,
answering as the program's own code expects and keeping everything it was sent. Python 3, standard
library only.

  JSON upload API (HttpUtils.HttpHelper.Request; FrmMain UploadAlarmToService, UploadPowerOffToService,
      UploadEquipment, DeleteRemoteEquipment, UplaodHistoryDataToServer): POST <json-base><method>, any
      method name, form body strJSONArray=[...]. Answers {"ResultCode": 1} (--fail: 0).
  TMS/ZY API (HttpHelper.RequestToObj; FrmMain.MasterHostAndTms ThirdParty_DataIntface_*): POST <tms-base>/realtime,
      /alarm (answers code 0) and /history[/appkey/timestamp/sha1] (answers code 200); --fail: code 500.
  SOAP 1.1 document/literal Service.asmx, namespace http://tempuri.org/ (DataIntface.Service;
      FrmAutoDownload.DownLoad_Ser, FrmSynDev): GetOffLineDataV2(ip, addr) returns the records given
      for ip/addr (--offline, --record) as RealTimeData {EquiptID, ReadTime, CH1..CH6};
      DeleteOffLineData(ip) clears them for every addr of ip. --fail: a soap:Fault.
  Remote push server (Tools.Client: the program is the TCP client): on each connection it sends the
      10-byte commands 55 cmd 00 yy mm dd yy mm dd AA of --push-commands one after another, and
      for each keeps what comes back (raw bytes, base64) until the end marker 55 01 FF*7 AA, the
      connection closes or --push-wait seconds pass with nothing new. BinaryFormatter objects are not
      decoded; their count and the strings they carry (device names, keys) are logged.
  Every request is appended as one JSON line to --log (emptied at start); GET /_received on either
  HTTP port returns them all as a JSON list. GET /_push?cmd=02&from=2024-03-01&to=2024-03-05 sends
  one more command to every connected push client and returns what came back.

Start:  python3 stubs/platform/server.py
   or:  python3 stubs/platform/server.py --offline records.json --fail --push-commands 01
Program settings that reach it: JsonBaseURL http://127.0.0.1:9005/Service/, TMS_InterfaceURL
http://127.0.0.1:9005/tms with /realtime, /history, /alarm, EasyMonitor_DataIntface_Service
http://127.0.0.1:9000/Service.asmx, RemoteIP 127.0.0.1 and RemotePort 8090.
--offline file: {"127.0.0.1/1": [["2024-03-05 10:00:00", 25.1, 60.2, 0, 0, 0, 0], ...], ...}
(ip/addr -> list of [time, ch1..ch6]; missing channels are 0; EquiptID is the ip, or give
{"id": "SN01", "records": [...]} instead of the list).
"""
import argparse, base64, datetime, json, re, socket, socketserver, sys, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qsl
from xml.etree import ElementTree
from xml.sax.saxutils import escape

OPT = None
RECEIVED = []            # every request, in order
LOCK = threading.Lock()
OFFLINE = {}             # "ip/addr" -> {"id": str, "records": [[time, ch1..ch6], ...]}
PUSH_CLIENTS = []        # connected push sockets
END_MARKER = bytes([0x55, 0x01] + [0xFF] * 7 + [0xAA])
BF_HEADER = bytes([0, 1, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF, 1, 0, 0, 0, 0, 0, 0, 0])  # BinaryFormatter stream start
TNS = 'http://tempuri.org/'


def keep(entry):
    entry = dict({'time': datetime.datetime.now().isoformat(timespec='seconds')}, **entry)
    with LOCK:
        RECEIVED.append(entry)
        with open(OPT.log, 'a', encoding='utf-8') as f:
            f.write(json.dumps(entry, ensure_ascii=False) + '\n')
    sys.stdout.write(json.dumps(entry, ensure_ascii=False)[:300] + '\n')
    sys.stdout.flush()
    return entry


def decode_body(text):
    """The body as a server would read it: JSON, or a form whose strJSONArray is JSON."""
    out = {}
    try:
        out['json'] = json.loads(text)
        return out
    except ValueError:
        pass
    if '=' in text:
        out['form'] = dict(parse_qsl(text, keep_blank_values=True))
        if 'strJSONArray' in out['form']:
            try:
                out['json'] = json.loads(out['form']['strJSONArray'])
            except ValueError:
                pass
    return out


# ---------------------------------------------------------------- SOAP Service.asmx
def soap_envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>' + body + '</soap:Body></soap:Envelope>')


def soap_fault(text):
    return soap_envelope('<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring>'
                         '<detail /></soap:Fault>' % escape(text))


def read_time(s):
    s = s.strip().replace('T', ' ')
    for fmt in ('%Y-%m-%d %H:%M:%S', '%Y-%m-%d %H:%M'):
        try:
            return datetime.datetime.strptime(s, fmt).strftime('%Y-%m-%dT%H:%M:%S')
        except ValueError:
            pass
    raise ValueError('bad time %r' % s)


def soap_call(text):
    """Returns (status, xml answer, what was asked)."""
    body = ElementTree.fromstring(text).find('{http://schemas.xmlsoap.org/soap/envelope/}Body')
    call = list(body)[0]
    method = call.tag.split('}')[-1]
    args = {c.tag.split('}')[-1]: (c.text or '') for c in call}
    asked = {'method': method, 'args': args}
    if OPT.fail:
        return 500, soap_fault('stand-in --fail'), asked
    if method == 'GetOffLineDataV2':
        key = '%s/%s' % (args.get('ip', ''), int(args.get('addr', '0') or 0))
        dev = OFFLINE.get(key, {'id': args.get('ip', ''), 'records': []})
        items = []
        for r in dev['records']:
            ch = (list(r[1:]) + [0] * 6)[:6]
            items.append('<RealTimeData><EquiptID>%s</EquiptID><ReadTime>%s</ReadTime>%s</RealTimeData>' % (
                escape(dev['id']), read_time(r[0]),
                ''.join('<CH%d>%s</CH%d>' % (i + 1, float(v), i + 1) for i, v in enumerate(ch))))
        asked['answered'] = len(items)
        return 200, soap_envelope('<GetOffLineDataV2Response xmlns="%s"><GetOffLineDataV2Result>%s'
                                  '</GetOffLineDataV2Result></GetOffLineDataV2Response>' % (TNS, ''.join(items))), asked
    if method == 'DeleteOffLineData':
        ip = args.get('ip', '')
        with LOCK:
            gone = [k for k in OFFLINE if k.split('/')[0] == ip]
            for k in gone:
                del OFFLINE[k]
        asked['cleared'] = gone
        return 200, soap_envelope('<DeleteOffLineDataResponse xmlns="%s" />' % TNS), asked
    return 500, soap_fault('unknown method ' + method), asked


# ---------------------------------------------------------------- remote push server
def bf_strings(raw):
    """Strings of BinaryFormatter BinaryObjectString records (06, id int32, 7-bit length, UTF-8)."""
    found = []
    for m in re.finditer(b'\x06', raw):
        i = m.start() + 5
        n, shift = 0, 0
        while i < len(raw) and shift < 35:
            n |= (raw[i] & 0x7F) << shift
            shift += 7
            i += 1
            if raw[i - 1] < 0x80:
                break
        if 0 < n < 256 and i + n <= len(raw):
            try:
                s = raw[i:i + n].decode('utf-8')
            except UnicodeDecodeError:
                continue
            if s.isprintable() and s not in found:
                found.append(s)
    return found


def push_command(conn, cmd, d1, d2):
    """Sends one command to a connected program and keeps what it sends back."""
    frame = bytes([0x55, cmd, 0x00, d1.year - 2000, d1.month, d1.day, d2.year - 2000, d2.month, d2.day, 0xAA])
    raw, closed = b'', False
    with conn['lock']:
        sock = conn['sock']
        sock.sendall(frame)
        sock.settimeout(OPT.push_wait)
        while END_MARKER not in raw:
            try:
                chunk = sock.recv(65536)
            except socket.timeout:
                break
            except OSError:
                chunk = b''
            if not chunk:
                closed = True
                break
            raw += chunk
    data = raw.split(END_MARKER)[0]
    return keep({'push': '%02X' % cmd, 'peer': conn['peer'], 'sent': frame.hex(' '),
                 'from': d1.isoformat(), 'to': d2.isoformat(), 'bytes': len(data),
                 'end_marker': END_MARKER in raw, 'closed': closed, 'objects': data.count(BF_HEADER),
                 'strings': bf_strings(data), 'raw': base64.b64encode(data).decode()})


class PushHandler(socketserver.BaseRequestHandler):
    def handle(self):
        conn = {'sock': self.request, 'peer': '%s:%d' % self.client_address, 'lock': threading.Lock()}
        keep({'push': 'connect', 'peer': conn['peer']})
        PUSH_CLIENTS.append(conn)
        try:
            for cmd in OPT.push_commands:
                push_command(conn, cmd, OPT.push_from, OPT.push_to)
            while True:                                   # stay connected until the program leaves
                with conn['lock']:
                    self.request.settimeout(0.2)
                    try:
                        if self.request.recv(65536, socket.MSG_PEEK) == b'':
                            break
                    except socket.timeout:
                        pass
                time.sleep(0.2)
        except OSError:
            pass
        finally:
            PUSH_CLIENTS.remove(conn)
            keep({'push': 'disconnect', 'peer': conn['peer']})


# ---------------------------------------------------------------- HTTP: JSON API, TMS API, SOAP
class Http(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self, status, text, ctype='application/json; charset=utf-8'):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == '/_received':
            with LOCK:
                return self.answer(200, json.dumps(RECEIVED, ensure_ascii=False))
        if url.path == '/_push':
            q = dict(parse_qsl(url.query))
            d1 = datetime.date.fromisoformat(q.get('from', OPT.push_from.isoformat()))
            d2 = datetime.date.fromisoformat(q.get('to', OPT.push_to.isoformat()))
            got = [push_command(c, int(q.get('cmd', '01'), 16), d1, d2) for c in list(PUSH_CLIENTS)]
            return self.answer(200 if got else 409, json.dumps(got or {'error': 'no push client connected'}))
        self.answer(404, '{}')

    def do_POST(self):
        url = urlsplit(self.path)
        text = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8', 'replace')
        entry = {'port': self.server.server_address[1], 'path': url.path, 'content_type': self.headers.get('Content-Type'),
                 'body': text}
        if url.query:
            entry['query'] = url.query
        path = url.path.lower()
        if path == OPT.soap_path.lower():
            entry['soapaction'] = self.headers.get('SOAPAction')
            try:
                status, reply, entry['soap'] = soap_call(text)
            except (ElementTree.ParseError, IndexError, ValueError) as e:
                status, reply = 500, soap_fault(str(e))
            keep(entry)
            return self.answer(status, reply, 'text/xml; charset=utf-8')
        entry.update(decode_body(text))
        if path.startswith(OPT.json_base.lower()):
            entry['api'] = 'json'
            reply = {'ResultCode': 0, 'message': 'fail'} if OPT.fail else {'ResultCode': 1, 'message': 'OK'}
        elif path.startswith(OPT.tms_base.lower() + '/'):
            entry['api'] = 'tms'
            ok = 200 if path[len(OPT.tms_base):].startswith('/history') else 0
            reply = {'code': 500, 'message': 'fail', 'msg': 'fail'} if OPT.fail else {'code': ok, 'message': 'OK', 'msg': 'OK'}
        else:
            keep(entry)
            return self.answer(404, '{}')
        keep(entry)
        self.answer(200, json.dumps(reply))

    def log_message(self, *a):
        pass


def load_offline(path, records):
    if path:
        with open(path, encoding='utf-8') as f:
            for key, v in json.load(f).items():
                ip, addr = key.split('/')
                v = v if isinstance(v, dict) else {'records': v}
                OFFLINE['%s/%d' % (ip, int(addr))] = {'id': v.get('id', ip), 'records': list(v['records'])}
    for r in records:                                     # ip/addr,time,ch1,...
        f = r.split(',')
        ip, addr = f[0].split('/')
        key = '%s/%d' % (ip, int(addr))
        OFFLINE.setdefault(key, {'id': ip, 'records': []})['records'].append([f[1]] + [float(x) for x in f[2:]])


def main():
    global OPT
    ap = argparse.ArgumentParser(description='EasyMonitor platform stand-in (see the comment at the top).')
    ap.add_argument('--host', default='127.0.0.1')
    ap.add_argument('--http-port', type=int, default=9005, help='JSON and TMS API (default 9005)')
    ap.add_argument('--soap-port', type=int, default=9000, help='second HTTP port, for Service.asmx (default 9000)')
    ap.add_argument('--push-port', type=int, default=8090, help='remote push TCP server (default 8090; 0 = off)')
    ap.add_argument('--json-base', default='/Service/', help='JSON API base path (default /Service/)')
    ap.add_argument('--tms-base', default='/tms', help='TMS API base path (default /tms)')
    ap.add_argument('--soap-path', default='/Service.asmx', help='SOAP path (default /Service.asmx)')
    ap.add_argument('--offline', help='JSON file of offline records: {"ip/addr": [[time, ch1..ch6], ...]}')
    ap.add_argument('--record', action='append', default=[], help='one offline record: ip/addr,yyyy-mm-dd hh:mm:ss,ch1,...,ch6 (repeatable)')
    ap.add_argument('--fail', action='store_true', help='answer errors: ResultCode 0, TMS code 500, SOAP fault')
    ap.add_argument('--push-commands', default='01,02,03', help='commands sent on each push connection (default 01,02,03; "" = none)')
    ap.add_argument('--push-from', help='first day for 02/03 (yyyy-mm-dd; default 7 days ago)')
    ap.add_argument('--push-to', help='last day for 02/03 (yyyy-mm-dd; default today)')
    ap.add_argument('--push-wait', type=float, default=5.0, help='seconds of silence that end an answer without the end marker (default 5)')
    ap.add_argument('--log', default='/tmp/platform.log', help='JSON-lines log of what it was sent (default /tmp/platform.log)')
    OPT = ap.parse_args()
    OPT.push_commands = [int(c, 16) for c in OPT.push_commands.split(',') if c.strip()]
    today = datetime.date.today()
    OPT.push_from = datetime.date.fromisoformat(OPT.push_from) if OPT.push_from else today - datetime.timedelta(days=7)
    OPT.push_to = datetime.date.fromisoformat(OPT.push_to) if OPT.push_to else today
    OPT.tms_base = OPT.tms_base.rstrip('/')
    load_offline(OPT.offline, OPT.record)
    open(OPT.log, 'w').close()

    servers = [ThreadingHTTPServer((OPT.host, p), Http) for p in sorted({OPT.http_port, OPT.soap_port})]
    if OPT.push_port:
        socketserver.ThreadingTCPServer.allow_reuse_address = True
        socketserver.ThreadingTCPServer.daemon_threads = True
        servers.append(socketserver.ThreadingTCPServer((OPT.host, OPT.push_port), PushHandler))
    for s in servers:
        threading.Thread(target=s.serve_forever, daemon=True).start()
    print('platform stand-in on %s: http %s, push %s, %d offline device(s), log %s%s' % (
        OPT.host, sorted({OPT.http_port, OPT.soap_port}), OPT.push_port or 'off', len(OFFLINE), OPT.log,
        ', answering errors' if OPT.fail else ''), flush=True)
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
