#!/usr/bin/env python3
"""Device stand-in for EasyMonitor: plays any number of temperature/humidity data loggers and
the serial alarm control board, answering the frames the program's own code builds and decodes
(Tools.MyControl, Tools.Register, Tools.ControlBroad, Tools.Communication, FrmScanDrv,
FrmAutoDownload, FrmSynDev, FrmMain.MasterHostAndTms OnUpdateEthDevice). Python 3, standard library only.

  RS485 bus (Modbus RTU, CRC-16 0xA001/0xFFFF, low byte first) on a pty pair made by socat: the
      program opens --rtu LINK, this stand-in opens LINK.dev. Real-time read (regs 0..8), scan
      (9 regs), record count (reg 0x22), 256-byte record segments (FC03 reg 0x1000, count =
      segment number), download close / clear (FC06 reg 0x23), clock set (FC10 reg 0x24),
      configuration read/write (regs 12..33).
  UDP (Modbus-TCP MBAP header, no CRC; the 256-byte segments carry their own CRC): the same
      frames for each logger that has an "ip", on ip:--udp-port.
  AOSONG push: each logger with "aosong": true connects to --push HOST:PORT (the program's
      EthPort listener) and sends AOSONG+addr+t1+h1+t2+h2+lat+lon+speed+gps+0+0 every --every s.
  $identify discovery: listens on --identify HOST:PORT (UDP) and answers "ip,mac,port" for each
      logger that has an "ip", to the sender.
  Control board (ControlBroad): Modbus RTU slave 1 on its own pty (--board LINK): reg 2 mains
      sense (--mains), reg 3 beeper, reg 4/5 relays, FC10 CloseAll.
It does NOT answer the anti-clone challenge (FC10 to register 0x5CC5): that check stays in force.
Unknown or broken frames are ignored.

Start:  python3 stubs/devices/loggers.py --config stubs/devices/example.json
   or:  python3 stubs/devices/loggers.py --rtu /tmp/ttyEM0 --logger address=1,temperature=25,humidity=60,records=30
Needs socat. Mono's SerialPort cannot open a pty by itself (DTR/RTS ioctls fail): start the program
with LD_PRELOAD of ptyserial.c built as a .so (see that file). Each UDP logger needs its own "ip"
(127.0.0.1, 127.0.0.2, ...; all of 127/8 is local), since every frame carries unit 1.
Logger keys (JSON object or key=value list): address, temperature, humidity, temperature2,
humidity2, fault, model, ip, aosong, bad_crc, lat, lon, speed, limits {temp_top, temp_bottom, humi_top,
humi_bottom} (or temp_top=... on the command line), records: a number N (N records, one a minute,
ending now) or a list of ["yyyy-mm-dd hh:mm[:ss]", temperature, humidity].
"""
import argparse, datetime, json, os, select, signal, socket, subprocess, sys, threading, time, tty

SOCATS = []  # socat processes, ended on exit

def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc

def with_crc(data):
    c = crc16(data)
    return bytes(data) + bytes([c & 0xFF, c >> 8])

def log(*a):
    sys.stdout.write(' '.join([time.strftime('%H:%M:%S')] + [str(x) for x in a]) + '\n')
    sys.stdout.flush()

def word(v):
    return int(round(v)) & 0xFFFF

class Logger:
    def __init__(self, d):
        self.address = int(d.get('address', 1))
        self.temperature = float(d.get('temperature', 25.0))
        self.humidity = float(d.get('humidity', 60.0))
        self.temperature2 = float(d.get('temperature2', self.temperature))
        self.humidity2 = float(d.get('humidity2', self.humidity))
        self.fault = int(d.get('fault', 0))
        self.model = int(d.get('model', 1485))
        self.ip = d.get('ip')
        self.aosong = d.get('aosong') in (True, 1, '1', 'true')
        self.bad_crc = d.get('bad_crc') in (True, 1, '1', 'true')   # RTU replies carry a broken CRC
        self.gps = [str(d.get(k, '0')) for k in ('lat', 'lon', 'speed')]
        lim = d.get('limits', d)
        # Registers 12..19: limit/enable pairs (Register.PC2DEV_1485), 28 delay, 29/30 offsets,
        # 31/32 save intervals, 33 save mode.
        self.regs = {12: word(float(lim.get('temp_top', 40)) * 10), 13: 1,
                     14: word(float(lim.get('temp_bottom', 0)) * 10), 15: 1,
                     16: word(float(lim.get('humi_top', 80)) * 10), 17: 1,
                     18: word(float(lim.get('humi_bottom', 20)) * 10), 19: 1,
                     31: 1, 32: 5}
        recs = d.get('records', 0)
        if isinstance(recs, (int, float, str)):
            now = datetime.datetime.now().replace(second=0, microsecond=0)
            recs = [[(now - datetime.timedelta(minutes=int(recs) - 1 - i)).strftime('%Y-%m-%d %H:%M'),
                     self.temperature, self.humidity] for i in range(int(recs))]
        self.records = [(datetime.datetime.fromisoformat(r[0]), float(r[1]), float(r[2])) for r in recs]

    def signed(self, r):
        v = self.regs.get(r, 0)
        return v - 0x10000 if v & 0x8000 else v

    def alarms(self):
        t, h = round(self.temperature * 10), round(self.humidity * 10)
        return [int(bool(self.regs.get(13)) and t > self.signed(12)),
                int(bool(self.regs.get(15)) and t < self.signed(14)),
                int(bool(self.regs.get(17)) and h > self.regs.get(16, 0)),
                int(bool(self.regs.get(19)) and h < self.regs.get(18, 0))]

    def reg(self, r):
        # Real-time block as MyControl decodes it: 0 humidity x10, 1 temperature x10 (two's
        # complement), 2..5 alarm T-top/T-bottom/H-top/H-bottom, 6 sensor fault, 8 model code.
        live = {0: word(self.humidity * 10) & 0x7FFF, 1: word(self.temperature * 10), 6: self.fault,
                8: self.model, 0x22: len(self.records)}
        live.update(zip(range(2, 6), self.alarms()))
        return live[r] if r in live else self.regs.get(r, 0)

    def write(self, start, values):
        for i, v in enumerate(values):
            self.regs[start + i] = v
        if start <= 0x23 < start + len(values) and self.regs[0x23]:
            log('logger %d: download closed, %d records cleared' % (self.address, len(self.records)))
            self.records = []
        elif start == 0x24 and len(values) >= 7:
            log('logger %d: clock set to 20%02d-%02d-%02d %02d:%02d:%02d' % ((self.address,) + tuple(values[1:7])))
        else:
            log('logger %d: wrote %d register(s) from %d: %s' % (self.address, len(values), start, values))

    def segment(self, s):
        # 256 bytes: [0..1] segment number, [3] record count (<= 25), 10-byte records from [4]
        # (yy mm dd hh mi ss RHh RHl Th Tl), CRC over [0..253] in [254..255].
        recs = self.records[(s - 1) * 25:s * 25]
        f = bytearray(254)
        f[0], f[1], f[3] = s >> 8, s & 0xFF, len(recs)
        for i, (dt, t, h) in enumerate(recs):
            h10, t10 = word(h * 10), word(t * 10)
            f[4 + 10 * i:14 + 10 * i] = bytes([dt.year % 100, dt.month, dt.day, dt.hour, dt.minute, dt.second,
                                               h10 >> 8, h10 & 0xFF, t10 >> 8, t10 & 0xFF])
        log('logger %d: segment %d, %d records' % (self.address, s, len(recs)))
        return with_crc(f)

def answer(lg, pdu):
    """pdu = function code + data. Returns (reply pdu, False), (raw frame, True) or None."""
    if len(pdu) < 5:
        return None
    fc, start, n = pdu[0], pdu[1] << 8 | pdu[2], pdu[3] << 8 | pdu[4]
    if fc == 3 and start == 0x1000:
        return lg.segment(n), True
    if fc == 3 and 0 < n <= 125:
        data = b''.join(lg.reg(r).to_bytes(2, 'big') for r in range(start, start + n))
        return bytes([3, 2 * n]) + data, False
    if fc == 6:
        lg.write(start, [n])
        return bytes(pdu[:5]), False
    if fc == 0x10 and start != 0x5CC5 and len(pdu) >= 8:
        # The registers the frame carries: FrmSynDev's UDP alarm write counts 30 and carries 20.
        lg.write(start, [pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i] for i in range(min(n, (len(pdu) - 6) // 2))])
        return bytes(pdu[:5]), False
    return None

def rtu_frames(buf):
    """Splits complete RTU frames (good CRC) off the front of buf; drops bytes that start none."""
    out = []
    while len(buf) >= 8:
        size = 9 + buf[6] if buf[1] == 0x10 else 8
        if len(buf) < size:
            break
        if crc16(buf[:size]) == 0:
            out.append(bytes(buf[:size]))
            del buf[:size]
        else:
            del buf[0]
    return out

def serve_pty(link, handle):
    """Starts socat for the pty pair link <-> link.dev and answers frames read from link.dev."""
    SOCATS.append(subprocess.Popen(['socat', 'pty,raw,echo=0,link=' + link, 'pty,raw,echo=0,link=' + link + '.dev']))
    while not os.path.exists(link + '.dev'):
        time.sleep(0.05)
    fd = os.open(link + '.dev', os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    buf = bytearray()
    log('pty ready: the program opens', link)
    while True:
        if not select.select([fd], [], [], 0.2)[0]:
            buf.clear()  # a silent gap ends any partial frame
            continue
        buf += os.read(fd, 1024)
        for frame in rtu_frames(buf):
            try:
                reply = handle(frame)
            except Exception as e:
                log('ignored frame', frame.hex(), e)
                reply = None
            if reply:
                os.write(fd, reply)

def rtu_bus(loggers):
    by_addr = {lg.address: lg for lg in loggers}
    def handle(frame):
        lg = by_addr.get(frame[0])
        r = answer(lg, frame[1:-2]) if lg else None
        if r:
            reply = r[0] if r[1] else with_crc(bytes([frame[0]]) + r[0])
            return reply[:-1] + bytes([reply[-1] ^ 0xFF]) if lg.bad_crc else reply
    return handle

def udp_logger(lg, port):
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind((lg.ip, port))
    log('logger %d: UDP on %s:%d' % (lg.address, lg.ip, port))
    while True:
        req, peer = s.recvfrom(2048)
        try:
            r = answer(lg, req[7:]) if len(req) >= 12 else None
        except Exception as e:
            log('ignored datagram', req.hex(), e)
            r = None
        if r:
            s.sendto(r[0] if r[1] else req[:4] + (len(r[0]) + 1).to_bytes(2, 'big') + req[6:7] + r[0], peer)

def identify(hostport, loggers, port):
    host, p = hostport.rsplit(':', 1)
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind((host, int(p)))
    while True:
        req, peer = s.recvfrom(2048)
        if req.startswith(b'$identify'):
            for lg in loggers:
                if lg.ip:
                    s.sendto(('%s,00:0E:C6:00:00:%02X,%d' % (lg.ip, lg.address & 0xFF, port)).encode(), peer)
            log('$identify from %s:%d answered' % peer)

def push(lg, hostport, every):
    host, p = hostport.rsplit(':', 1)
    while True:
        try:
            with socket.create_connection((host, int(p)), timeout=5) as c:
                log('logger %d: pushing to %s' % (lg.address, hostport))
                while True:
                    vals = [round(v * 10) for v in (lg.temperature, lg.humidity, lg.temperature2, lg.humidity2)]
                    gpsflag = '0' if lg.gps == ['0', '0', '0'] else '1'
                    line = '+'.join(['AOSONG', str(lg.address)] + [str(v) for v in vals] + lg.gps + [gpsflag, '0', '0'])
                    c.sendall((line + '\r\n').encode('ascii'))
                    time.sleep(every)
        except OSError:
            time.sleep(every)

def board(mains):
    regs = {2: mains, 3: 0, 4: 0, 5: 0}
    names = {3: 'beeper', 4: 'relay A', 5: 'relay B'}
    def handle(frame):
        if frame[0] != 1:
            return None
        fc, start, n = frame[1], frame[2] << 8 | frame[3], frame[4] << 8 | frame[5]
        if fc == 3 and 0 < n <= 125:
            return with_crc(bytes([1, 3, 2 * n]) + b''.join(regs.get(r, 0).to_bytes(2, 'big') for r in range(start, start + n)))
        vals = [n] if fc == 6 else [frame[7 + 2 * i] << 8 | frame[8 + 2 * i] for i in range(n)] if fc == 0x10 else None
        if vals is None:
            return None
        for i, v in enumerate(vals):
            regs[start + i] = v
            log('board: %s %s' % (names.get(start + i, 'reg %d' % (start + i)), 'on' if v else 'off'))
        return with_crc(bytes(frame[:6]))
    return handle

def parse_spec(spec):
    d = {}
    for kv in spec.split(','):
        k, _, v = kv.partition('=')
        d[k.strip()] = v.strip()
    return d

def main():
    ap = argparse.ArgumentParser(description='EasyMonitor device stand-in (see the comment at the top).')
    ap.add_argument('--config', help='JSON file: {"loggers": [...], and any option below by its long name}')
    ap.add_argument('--logger', action='append', default=[], help='key=value,... (repeatable)')
    ap.add_argument('--rtu', help='pty link the program opens as its RS485 port, e.g. /tmp/ttyEM0')
    ap.add_argument('--udp-port', type=int, help='UDP port of the network loggers (default 502)')
    ap.add_argument('--identify', help='where $identify is answered (default 127.0.0.1:1025; "" = off)')
    ap.add_argument('--push', help='AOSONG push target (default 127.0.0.1:8384)')
    ap.add_argument('--every', type=float, help='seconds between AOSONG pushes (default 5)')
    ap.add_argument('--board', help='pty link the program opens as the control-board port, e.g. /tmp/ttyEM1')
    ap.add_argument('--mains', type=int, help='control board register 2, mains sense (default 1 = supply normal; 0 = supply failure)')
    a = ap.parse_args()
    cfg = json.load(open(a.config)) if a.config else {}
    opt = lambda k, dflt: getattr(a, k) if getattr(a, k) is not None else cfg.get(k.replace('_', '-'), cfg.get(k, dflt))
    loggers = [Logger(d) for d in cfg.get('loggers', []) + [parse_spec(s) for s in a.logger]]
    port = int(opt('udp_port', 502))
    threads = []
    if opt('rtu', None):
        threads.append((serve_pty, (opt('rtu', None), rtu_bus(loggers))))
    if opt('board', None):
        threads.append((serve_pty, (opt('board', None), board(int(opt('mains', 1))))))
    threads += [(udp_logger, (lg, port)) for lg in loggers if lg.ip]
    threads += [(push, (lg, opt('push', '127.0.0.1:8384'), float(opt('every', 5)))) for lg in loggers if lg.aosong]
    if opt('identify', '127.0.0.1:1025'):
        threads.append((identify, (opt('identify', '127.0.0.1:1025'), loggers, port)))
    for fn, args in threads:
        threading.Thread(target=fn, args=args, daemon=True).start()
    log('%d logger(s): %s' % (len(loggers), ', '.join(str(lg.address) for lg in loggers)))
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        while True:
            time.sleep(3600)
    finally:
        for p in SOCATS:
            p.terminate()
            p.wait()

if __name__ == '__main__':
    main()
