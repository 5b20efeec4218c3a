#!/usr/bin/env python3
"""Stand-in for the EasyMonitor master hosts (base stations); Python 3 standard library only.

- MH6401 network host over TCP (8-byte commands 55 cc 00 00 00 00 CRClo CRChi):
  0x57 real-time list (V1 layout: 7-byte entries `addr 00 Th Tl Hh Hl flag`, the layout FrmMain.MasterHostAndTms.cs reads),
  0x62 stop (no reply), 0x84 record-file size (11 bytes), 0x83 record-file stream,
  0x81 delete records (one 8-byte reply per connection, [3]=1), 0x85 stop download (8 bytes).
- 433 MHz serial host on a pty made by socat (--serial LINK): request `HA 08 CRC` is echoed at once,
  then after --net-delay seconds `HA 08 N a1..aN CRC` is sent.

Sensors come from --sensor ADDR:TEMP:HUMI[:FLAG] (repeatable; flag default 0x80 = online) or a JSON file
(--config f.json: {"address": 1, "power_alarm": false,
                   "sensors": [{"addr": 1, "temp": 23.5, "humi": 55.0, "flag": 128}],
                   "records": ["0 2024-05-01 10:00:00 23.5 55.0 1 1"]}).
Without "records", three history lines per sensor (10 minutes apart, ending now) make up the record file.

Start:  python3 stubs/masterhost/masterhost.py --port 8000 --sensor 1:23.5:55 --sensor 2:-5.2:40
        python3 stubs/masterhost/masterhost.py --sensor 1:23.5:55 --serial /tmp/mh433
        (the program then uses 127.0.0.1:8000 as a 网络 host, /tmp/mh433 as a 串口 host's port)
"""
import argparse, datetime, json, os, signal, socketserver, struct, subprocess, sys, threading, time, tty


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def frame(cmd, b2=0, b3=0):
    body = bytes([0x55, cmd, b2, b3, 0, 0])
    return body + crc16(body)


class Host:
    def __init__(self, cfg):
        self.address = cfg.get("address", 1)
        self.power_alarm = cfg.get("power_alarm", False)
        self.sensors = cfg.get("sensors", [])
        self.lock = threading.Lock()
        if "records" in cfg:
            self.records = list(cfg["records"])
        else:
            now = datetime.datetime.now().replace(second=0, microsecond=0)
            self.records = ["0 %s %.1f %.1f 1 %d" % ((now - datetime.timedelta(minutes=10 * k)).strftime("%Y-%m-%d %H:%M:%S"),
                                                     s["temp"], s["humi"], s["addr"])
                            for s in self.sensors for k in (2, 1, 0)]

    def realtime(self):
        out = bytes([0x55, 0xD7 if self.power_alarm else 0x57, self.address, 0, len(self.sensors)])
        for s in self.sensors:
            out += bytes([s["addr"], 0]) + struct.pack(">hh", round(s["temp"] * 10), round(s["humi"] * 10)) \
                   + bytes([s.get("flag", 0x80)])
        return out

    def record_file(self):
        with self.lock:
            return "".join(r + "\r\n" for r in self.records).encode()


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        host, deleted = self.server.host, False
        while True:
            cmd = self.request.recv(8)
            if len(cmd) < 2:
                return
            c = cmd[1]
            if c == 0x57:
                self.request.sendall(host.realtime())
            elif c == 0x84:
                size = len(host.record_file())
                self.request.sendall(bytes([0x55, 0x84, host.address]) + struct.pack(">I", size) + bytes(4))
            elif c == 0x83:
                self.request.sendall(host.record_file())
            elif c == 0x81:
                if not deleted:  # the program sends the delete frame 4 times and reads one 8-byte reply
                    with host.lock:
                        host.records = []
                    deleted = True
                    self.request.sendall(frame(0x81, host.address, 1))
            elif c == 0x85:
                self.request.sendall(frame(0x85, host.address))
            elif c == 0x62:
                pass
            print("tcp cmd %02X" % c, flush=True)


def serve_433(host, slave, delay):
    while not os.path.exists(slave):
        time.sleep(0.1)
    fd = os.open(slave, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    try:
        while True:
            req = os.read(fd, 4)
            if len(req) < 2 or req[1] != 0x08:
                continue
            print("433 request for host %d" % req[0], flush=True)
            os.write(fd, req)
            time.sleep(delay)
            body = bytes([req[0], 0x08, len(host.sensors)] + [s["addr"] for s in host.sensors])
            os.write(fd, body + crc16(body))
    except OSError:  # pty gone: the stand-in is stopping
        pass


def main():
    ap = argparse.ArgumentParser(description="EasyMonitor master host stand-in")
    ap.add_argument("--bind", default="127.0.0.1")
    ap.add_argument("--port", type=int, default=8000)
    ap.add_argument("--config")
    ap.add_argument("--sensor", action="append", default=[], help="ADDR:TEMP:HUMI[:FLAG]")
    ap.add_argument("--serial", help="pty link for the 433 host (made with socat)")
    ap.add_argument("--net-delay", type=float, default=5.0, help="seconds before the 433 node list is sent")
    a = ap.parse_args()
    cfg = json.load(open(a.config)) if a.config else {}
    for s in a.sensor:
        p = s.split(":")
        cfg.setdefault("sensors", []).append({"addr": int(p[0]), "temp": float(p[1]), "humi": float(p[2]),
                                              "flag": int(p[3], 0) if len(p) > 3 else 0x80})
    host = Host(cfg)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    socat = None
    if a.serial:  # the program opens a.serial, this stand-in the other end of the pty pair
        socat = subprocess.Popen(["socat", "pty,raw,echo=0,link=" + a.serial, "pty,raw,echo=0,link=" + a.serial + ".host"])
        threading.Thread(target=serve_433, args=(host, a.serial + ".host", a.net_delay), daemon=True).start()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    srv = socketserver.ThreadingTCPServer((a.bind, a.port), Handler)
    srv.daemon_threads = True
    srv.host = host
    print("master host stand-in on %s:%d, %d sensors" % (a.bind, a.port, len(host.sensors)), flush=True)
    try:
        srv.serve_forever()
    finally:
        if socat:
            socat.terminate()
            socat.wait()


if __name__ == "__main__":
    sys.exit(main())
