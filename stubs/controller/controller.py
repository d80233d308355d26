#!/usr/bin/env python3
"""Controller stand-in: plays the CNC controller that IxneRio drives over its serial port.

It stands in for an Arduino running GRBL 1.1 (the default; CRLF line ends) or Marlin (--marlin;
LF line ends). It opens a pseudo-terminal and links it as /dev/ttyUSB9 (--port to choose), a name
that SerialPort.GetPortNames lists, so the program sees it as a USB serial port (start the program
with LD_PRELOAD=stubs/ptyfix/libptyfix.so so that Mono can open a pseudo-terminal).

What it simulates:
- a position that moves in time at the programmed feed (G0 at the $110-$112 rates), through a
  15-block planner; Run while moving, then Idle; feed hold (!) and resume (~); Ctrl-X reset;
- GRBL: four axes, X Y Z and A (A at X's $110 rate, as the $$ list has no $113); '?' status
  <Idle|WPos:x,y,z,a|Bf:15,128|FS:0,0> ($10 picks MPos/WPos and the Bf field, $13
  inches), G90/G91, G20/G21, G54-G59, G10 L2/L20, G92, G4, G28, G38.2 probing against a tilted
  surface, M3/M4/M5, $$ $N=v $I $G $X $H $, error:N and ALARM:N as GRBL numbers them;
- Marlin: M115, M114, M105 with temperatures moving toward their set points, M104, M140, M106,
  M107, M503, M500, M20/M23/M24/M25 with a short SD card list and a simulated print, G28, G92,
  M120/M121, M82/M83, M154, and "Unknown command" for the rest.

Python 3 standard library only. Needs write access to /dev for the link. Stop with Ctrl-C.
Usage: python3 stubs/controller/controller.py [--marlin] [--port /dev/ttyUSB9] [--verbose]
"""
import argparse
import math
import os
import re
import select
import signal
import sys
import time
import tty

NUMBER = re.compile(r'[-+]?(\d+\.?\d*|\.\d+)')
WAIT = object()        # a line that can't run yet stays at the head of the input
PLANNER_BLOCKS = 15


def surface_z(x, y):
    """Height of the workpiece (machine coordinates) that G38.2 probes touch: a slightly tilted plane."""
    return -1.0 + 0.01 * x + 0.005 * y


class Motion:
    """Machine position in mm, moved in real time through a queue of planned moves."""

    def __init__(self, axes):
        self.pos = [0.0] * axes
        self.queue = []       # [target, seconds, feed, reply when done]
        self.move = None      # [start, target, seconds, feed, reply, elapsed]
        self.hold = False
        self.last = time.monotonic()

    def end(self):
        """Where the machine will be once every planned move is done."""
        if self.queue:
            return list(self.queue[-1][0])
        return list(self.move[1]) if self.move else list(self.pos)

    def add(self, target, seconds, feed=0.0, reply=None):
        self.queue.append([list(target), max(seconds, 0.001), feed, reply])

    def blocks(self):
        return len(self.queue) + (1 if self.move else 0)

    def busy(self):
        return self.blocks() > 0

    def waiting(self):
        """True while a move whose reply is still owed (probe, dwell, homing) is planned."""
        return any(m[3] for m in self.queue) or bool(self.move and self.move[4])

    def feed(self):
        return self.move[3] if self.move and not self.hold else 0.0

    def clear(self):
        self.queue = []
        self.move = None
        self.hold = False

    def step(self):
        """Advances the simulation to now; returns the replies of the moves that finished."""
        now = time.monotonic()
        dt, self.last = now - self.last, now
        replies = []
        while dt > 0 and not self.hold:
            if self.move is None:
                if not self.queue:
                    break
                target, seconds, feed, reply = self.queue.pop(0)
                self.move = [list(self.pos), target, seconds, feed, reply, 0.0]
            start, target, seconds, feed, reply, elapsed = self.move
            used = min(dt, seconds - elapsed)
            dt -= used
            self.move[5] = elapsed = elapsed + used
            self.pos = [s + (t - s) * elapsed / seconds for s, t in zip(start, target)]
            if elapsed >= seconds:
                self.pos = list(target)
                self.move = None
                if reply:
                    replies.append(reply)
        return replies


def words(line):
    """Splits a G-code line into (letter, number) pairs; raises ValueError(N) with GRBL's error number."""
    text = re.sub(r'\([^)]*\)', '', line).split(';')[0].replace(' ', '').upper()
    result = []
    i = 0
    while i < len(text):
        if not text[i].isalpha():
            raise ValueError(1)                      # expected command letter
        m = NUMBER.match(text, i + 1)
        if not m:
            raise ValueError(2)                      # bad number format
        result.append((text[i], float(m.group())))
        i = m.end()
    return result


class Grbl:
    AXES = 'XYZA'
    EOL = '\r\n'
    BANNER = "\r\nGrbl 1.1f ['$' for help]\r\n"
    SETTINGS = [(0, '10'), (1, '25'), (2, '0'), (3, '0'), (4, '0'), (5, '0'), (6, '0'), (10, '2'),
                (11, '0.010'), (12, '0.002'), (13, '0'), (20, '0'), (21, '0'), (22, '1'), (23, '0'),
                (24, '25.000'), (25, '500.000'), (26, '250'), (27, '1.000'), (30, '1000'), (31, '0'),
                (32, '0'), (100, '250.000'), (101, '250.000'), (102, '250.000'), (110, '3000.000'),
                (111, '3000.000'), (112, '1000.000'), (120, '10.000'), (121, '10.000'),
                (122, '10.000'), (130, '200.000'), (131, '200.000'), (132, '200.000')]
    G_CODES = {0, 1, 2, 3, 4, 10, 17, 20, 21, 28, 38.2, 40, 49, 54, 55, 56, 57, 58, 59, 61, 80, 90,
               91, 92, 92.1, 94}
    M_CODES = {0, 1, 2, 3, 4, 5, 8, 9, 30}

    def __init__(self):
        self.m = Motion(len(self.AXES))
        self.settings = dict(self.SETTINGS)
        self.offsets = [[0.0] * len(self.AXES) for _ in range(6)]     # G54-G59, kept over resets
        self.alarm = False
        self.homing = False
        self.reset()

    def reset(self):
        self.absolute, self.inches, self.motion_mode = True, False, 0
        self.wcs, self.g92 = 0, [0.0] * len(self.AXES)
        self.feed, self.speed, self.spindle = 0.0, 0.0, 5

    def setting(self, n):
        return float(self.settings[n])

    def rate(self, axis):
        """The G0 rate of an axis in mm/min; A takes X's."""
        return self.setting(110 + axis % 3)

    def state(self):
        if self.alarm:
            return 'Alarm'
        if self.m.hold:
            return 'Hold:0'
        if self.homing:
            return 'Home'
        return 'Run' if self.m.busy() else 'Idle'

    def report(self, values, decimals=3):
        if self.setting(13):
            values, decimals = [v / 25.4 for v in values], 4
        return ','.join('%.*f' % (decimals, v) for v in values)

    def status(self):
        mask = int(self.setting(10))
        if mask & 1:
            text = '<%s|MPos:%s' % (self.state(), self.report(self.m.pos))
        else:
            wco = [o + g for o, g in zip(self.offsets[self.wcs], self.g92)]
            text = '<%s|WPos:%s' % (self.state(), self.report([p - w for p, w in zip(self.m.pos, wco)]))
        if mask & 2:
            text += '|Bf:%d,128' % (PLANNER_BLOCKS - self.m.blocks())
        feed = self.m.feed() / (25.4 if self.setting(13) else 1)
        speed = self.speed if self.spindle in (3, 4) else 0
        return text + '|FS:%d,%d>' % (round(feed), round(speed)) + self.EOL

    def realtime(self, ch):
        """Answers ?, !, ~ at once, as GRBL does wherever they appear in the stream."""
        if ch == '?':
            return self.status()
        if ch == '!':
            self.m.hold = not self.alarm
            return ''
        if ch == '~':
            self.m.hold = False
            return ''
        return None

    def soft_reset(self):
        text = ''
        if self.m.busy() or self.homing:
            self.alarm = True                        # position lost: abort during cycle
            text = 'ALARM:3' + self.EOL
        self.m.clear()
        self.homing = False
        self.reset()
        text += self.BANNER
        if self.alarm:
            text += "[MSG:'$H'|'$X' to unlock]" + self.EOL
        return text

    def finished(self, reply):
        if reply == 'homed':
            self.homing = False
            return 'ok' + self.EOL
        if reply.startswith('ALARM'):
            self.alarm = True
        return reply

    def line(self, line):
        line = line.strip()
        if line.startswith('$'):
            return self.system(line.upper().replace(' ', ''))
        try:
            return self.gcode(words(line))
        except ValueError as err:
            return 'error:%d' % err.args[0] + self.EOL

    def system(self, line):
        ok = 'ok' + self.EOL
        if line == '$':
            return '[HLP:$$ $# $G $I $N $x=val $Nx=line $J=line $SLP $C $X $H ~ ! ? ctrl-x]' + self.EOL + ok
        if line == '$G':
            wcs, units = 'G%d' % (54 + self.wcs), 'G20' if self.inches else 'G21'
            return '[GC:G%g %s G17 %s G%d G94 M%d M9 T0 F%g S%g]' % (
                self.motion_mode, wcs, units, 90 if self.absolute else 91, self.spindle,
                self.feed, self.speed) + self.EOL + ok
        if line == '$X':
            if self.alarm:
                self.alarm = False
                return '[MSG:Caution: Unlocked]' + self.EOL + ok
            return ok
        if self.state() not in ('Idle', 'Alarm'):
            return 'error:8' + self.EOL                # not idle
        if line == '$$':
            return ''.join('$%d=%s' % s + self.EOL for s in sorted(self.settings.items())) + ok
        if line == '$I':
            return '[VER:1.1f.20170801:]' + self.EOL + '[OPT:V,15,128]' + self.EOL + ok
        if line == '$H':
            if not self.setting(22):
                return 'error:5' + self.EOL            # homing not enabled
            self.alarm, self.homing = False, True
            seconds = max(abs(p) / self.rate(i) for i, p in enumerate(self.m.pos)) * 60
            self.m.add([0.0] * len(self.AXES), seconds, self.setting(110), 'homed')
            return None
        m = re.match(r'\$(\d+)=(.*)$', line)
        if not m:
            return 'error:3' + self.EOL                # invalid $ statement
        number = int(m.group(1))
        if not NUMBER.fullmatch(m.group(2)):
            return 'error:2' + self.EOL
        if number not in self.settings:
            return 'error:3' + self.EOL
        default = self.settings[number]
        decimals = len(default.split('.')[1]) if '.' in default else 0
        self.settings[number] = '%.*f' % (decimals, float(m.group(2)))
        return ok

    def gcode(self, pairs):
        ok = 'ok' + self.EOL
        if not pairs:
            return ok
        if self.alarm:
            return 'error:9' + self.EOL                # G-code locked out during alarm
        gs = [v for k, v in pairs if k == 'G']
        ms = [v for k, v in pairs if k == 'M']
        values = {k: v for k, v in pairs if k not in 'GM'}
        if any(round(g, 1) not in self.G_CODES for g in gs) or any(m not in self.M_CODES for m in ms) \
                or any(k not in 'XYZAFSPLIJKRTN' for k in values):
            return 'error:20' + self.EOL               # unsupported command
        gs = [round(g, 1) for g in gs]
        if (4 in gs or 10 in gs or 38.2 in gs) and self.m.busy():
            return WAIT                                # these wait for the planner to empty
        unit = 25.4 if (20 in gs or (self.inches and 21 not in gs)) else 1.0
        self.inches = unit != 1.0
        self.absolute = False if 91 in gs else True if 90 in gs else self.absolute
        if 'F' in values:
            self.feed = values['F']
        if 'S' in values:
            self.speed = values['S']
        for code in ms:
            if code in (3, 4, 5):
                self.spindle = int(code)
        if 54 in gs or 55 in gs or 56 in gs or 57 in gs or 58 in gs or 59 in gs:
            self.wcs = int(max(g for g in gs if 54 <= g <= 59)) - 54
        given = {i: values[a] * unit for i, a in enumerate(self.AXES) if a in values}
        end = self.m.end()
        if 10 in gs:
            slot = int(values.get('P', 0))
            slot = self.wcs if slot == 0 else slot - 1
            for i, v in given.items():
                if values.get('L') == 20:
                    self.offsets[slot][i] = end[i] - self.g92[i] - v
                else:
                    self.offsets[slot][i] = v
            return ok
        if 92.1 in gs:
            self.g92 = [0.0] * len(self.AXES)
            return ok
        if 92 in gs:
            for i, v in given.items():
                self.g92[i] = end[i] - self.offsets[self.wcs][i] - v
            return ok
        if 4 in gs:
            self.m.add(end, values.get('P', 0), 0, ok)
            return None
        if 28 in gs:
            self.rapid(end, [0.0] * len(self.AXES))
            return ok
        for g in gs:
            if g in (0, 1, 2, 3, 38.2):
                self.motion_mode = g
        if not given:
            return ok
        target = list(end)
        for i, v in given.items():
            target[i] = v + self.offsets[self.wcs][i] + self.g92[i] if self.absolute else end[i] + v
        if self.motion_mode == 0:
            if self.m.blocks() >= PLANNER_BLOCKS:
                return WAIT
            self.rapid(end, target)
            return ok
        if self.feed <= 0:
            return 'error:22' + self.EOL               # undefined feed rate
        rate = self.feed * unit
        seconds = math.dist(end, target) / rate * 60
        if self.motion_mode == 38.2:
            return self.probe(end, target, rate)
        if self.m.blocks() >= PLANNER_BLOCKS:
            return WAIT
        self.m.add(target, seconds, rate)
        return ok

    def rapid(self, start, target):
        seconds = max(abs(t - s) / self.rate(i) for i, (s, t) in enumerate(zip(start, target))) * 60
        self.m.add(target, seconds, self.setting(110))

    def probe(self, start, target, rate):
        """Moves toward target until the tip meets the surface; [PRB:...] and ok come when it stops."""
        for n in range(1, 1001):
            p = [s + (t - s) * n / 1000 for s, t in zip(start, target)]
            if p[2] <= surface_z(p[0], p[1]):
                self.m.add(p, math.dist(start, p) / rate * 60, rate,
                           '[PRB:%s:1]' % self.report(p) + self.EOL + 'ok' + self.EOL)
                return None
        self.m.add(target, math.dist(start, target) / rate * 60, rate, 'ALARM:5' + self.EOL + 'ok' + self.EOL)
        return None


class Marlin:
    AXES = 'XYZ'
    EOL = '\n'
    SD_FILES = [('PART1.GCO', 1520), ('LOGO.GCO', 8874), ('TESTCUBE.GCO', 3120)]
    MAX_FEED = 'X300.00 Y250.00 Z5.00 E25.00'       # mm/s, as M203 reports them
    HOMING_FEED = 3000.0                             # mm/min

    def __init__(self):
        self.m = Motion(len(self.AXES))
        self.e = 0.0
        self.absolute, self.inches = True, False
        self.feed = 1500.0
        self.temps = {'T': [25.0, 0.0], 'B': [25.0, 0.0]}   # current, target
        self.fan = 0
        self.selected, self.printing, self.printed = None, False, 0.0
        self.last = time.monotonic()

    def status(self):
        return ''

    def realtime(self, ch):
        return None                                   # Marlin has no real-time characters

    def soft_reset(self):
        return ''

    def finished(self, reply):
        return reply

    def heat(self):
        now = time.monotonic()
        dt, self.last = now - self.last, now
        for key, tau in (('T', 6.0), ('B', 15.0)):
            current, target = self.temps[key]
            goal = target if target > 0 else 25.0
            self.temps[key][0] = goal + (current - goal) * math.exp(-dt / tau)
        if self.printing:
            self.printed += dt
            if not self.m.busy():
                corner = int(self.printed) % 4
                self.m.add([10.0 + 20 * (corner in (1, 2)), 10.0 + 20 * (corner >= 2), 0.3], 1.0, 1200)
            if self.printed >= 8:
                self.printing, self.selected = False, None
                return 'Done printing file' + self.EOL
        return ''

    def position(self):
        p = self.m.pos
        return 'X:%.2f Y:%.2f Z:%.2f E:%.2f Count X:%d Y:%d Z:%d' % (
            p[0], p[1], p[2], self.e, round(p[0] * 80), round(p[1] * 80), round(p[2] * 400))

    def line(self, line):
        ok = 'ok' + self.EOL
        text = re.sub(r'\([^)]*\)', '', line).split(';')[0].strip().upper()
        if not text:
            return ''                                  # empty lines get no answer
        m = re.match(r'([GMT])(\d+)', text)
        if not m:
            return 'echo:Unknown command: "%s"' % line.strip() + self.EOL + ok
        code, rest = m.group(1) + str(int(m.group(2))), text[m.end():]
        values = {k: float(v) for k, v in re.findall(r'([A-Z])([-+]?\d*\.?\d+)', rest)}
        s = values.get('S', 0)
        if code in ('G0', 'G1', 'G28'):
            if self.m.blocks() >= PLANNER_BLOCKS or (code == 'G28' and self.m.busy()):
                return WAIT
            unit = 25.4 if self.inches else 1.0
            end = self.m.end()
            target = [0.0, 0.0, 0.0] if code == 'G28' else list(end)
            for i, a in enumerate(self.AXES):
                if a in values and code != 'G28':
                    target[i] = values[a] * unit + (0 if self.absolute else end[i])
            if 'E' in values:
                self.e = values['E'] + (0 if self.absolute else self.e)
            self.feed = values.get('F', self.feed)
            if code == 'G28':
                self.m.add(target, math.dist(end, target) / self.HOMING_FEED * 60, self.HOMING_FEED, ok)
                return None
            seconds = math.dist(end, target) / (self.feed * unit) * 60
            self.m.add(target, seconds, self.feed)
        elif code in ('G90', 'G91'):
            self.absolute = code == 'G90'
        elif code in ('G20', 'G21'):
            self.inches = code == 'G20'
        elif code == 'G92':
            for i, a in enumerate(self.AXES):
                if a in values:
                    self.m.pos[i] = values[a]
            self.e = values.get('E', self.e)
        elif code == 'M114':
            return self.position() + self.EOL + ok
        elif code == 'M105':
            (t, tt), (b, bt) = self.temps['T'], self.temps['B']
            return 'ok T:%.2f /%.2f B:%.2f /%.2f @:0 B@:0' % (t, tt, b, bt) + self.EOL
        elif code in ('M104', 'M140'):
            self.temps['T' if code == 'M104' else 'B'][1] = s
        elif code == 'M106':
            self.fan = int(values.get('S', 255))
        elif code == 'M107':
            self.fan = 0
        elif code == 'M115':
            return ('FIRMWARE_NAME:Marlin 2.0.9.3 (controller stand-in) PROTOCOL_VERSION:1.0 '
                    'MACHINE_TYPE:3D Printer EXTRUDER_COUNT:1' + self.EOL + ok)
        elif code == 'M503':
            return self.EOL.join(['echo:; Steps per unit:', 'echo:  M92 X80.00 Y80.00 Z400.00 E93.00',
                                  'echo:; Maximum feedrates (units/s):', 'echo:  M203 ' + self.MAX_FEED,
                                  'echo:; Maximum Acceleration (units/s2):',
                                  'echo:  M201 X3000.00 Y3000.00 Z100.00 E10000.00']) + self.EOL + ok
        elif code == 'M500':
            return 'echo:Settings Stored (597 bytes; crc 30421)' + self.EOL + ok
        elif code == 'M20':
            listing = ['Begin file list'] + ['%s %d' % f for f in self.SD_FILES] + ['End file list']
            return self.EOL.join(listing) + self.EOL + ok
        elif code == 'M23':
            name = rest.strip().split(' ')[0]
            sizes = dict(self.SD_FILES)
            if name not in sizes:
                return 'echo:open failed, File: %s.' % name + self.EOL + ok
            self.selected, self.printed = name, 0.0
            return ('echo:Now fresh file: %s' % name + self.EOL + 'File opened: %s Size: %d' % (name, sizes[name])
                    + self.EOL + 'File selected' + self.EOL + ok)
        elif code == 'M24':
            self.printing = self.selected is not None
        elif code == 'M25':
            self.printing = False
        elif code not in ('M82', 'M83', 'M120', 'M121', 'M154', 'M0', 'T0'):
            return 'echo:Unknown command: "%s"' % line.strip() + self.EOL + ok
        return ok


def run(fw, pending, verbose):
    """Runs the complete lines in turn until one has to wait; returns their answers."""
    out = ''
    while pending and not fw.m.waiting():
        reply = fw.line(pending[0])
        if reply is WAIT:
            break
        if verbose and (pending[0] or reply):
            print('> %r  < %r' % (pending[0], reply), flush=True)
        pending.pop(0)
        out += reply or ''
    return out


def serve(fw, master, verbose):
    pending, partial, after_cr = [], '', False
    while True:
        ready, _, _ = select.select([master], [], [], 0.02)
        out = ''
        if ready:
            data = os.read(master, 4096).decode('ascii', 'replace')
            for ch in data:
                if ch == '\x18' and isinstance(fw, Grbl):
                    pending, partial, after_cr = [], '', False
                    out += fw.soft_reset()
                    if verbose:
                        print('> ctrl-x  < %r' % out, flush=True)
                    break                               # a reset drops what is still in the buffer
                if ch == '?' and isinstance(fw, Grbl):
                    out += run(fw, pending, verbose)    # GRBL runs a line when its end arrives, before a later '?'
                answer = fw.realtime(ch)
                if verbose and answer is not None and ch != '?':
                    print('> %r  < %r' % (ch, answer), flush=True)
                if answer is not None:
                    out += answer
                elif ch == '\n' and after_cr:
                    after_cr = False                    # CR LF ends one line, not two
                elif isinstance(fw, Grbl) and sum(len(l) + 1 for l in pending) + len(partial) >= 127:
                    pass                                # GRBL's 128-byte receive buffer is full: the character is lost
                elif ch in '\r\n':
                    pending.append(partial)
                    partial, after_cr = '', ch == '\r'
                else:
                    partial, after_cr = partial + ch, False
        for reply in fw.m.step():
            out += fw.finished(reply)
        if isinstance(fw, Marlin):
            out += fw.heat()
        out += run(fw, pending, verbose)
        if out:
            os.write(master, out.encode('ascii'))


def main():
    parser = argparse.ArgumentParser(description='GRBL 1.1 / Marlin controller stand-in on a pseudo-terminal.')
    parser.add_argument('--marlin', action='store_true', help='answer as Marlin (default: GRBL 1.1)')
    parser.add_argument('--port', default='/dev/ttyUSB9', help='name to publish the pty under')
    parser.add_argument('--verbose', action='store_true', help='print each line and its answer')
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)                   # no echo or line editing on the program's side
    if os.path.islink(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    fw = Marlin() if args.marlin else Grbl()
    print('%s stand-in on %s -> %s' % ('Marlin' if args.marlin else 'GRBL 1.1', args.port,
                                       os.ttyname(slave)), flush=True)
    try:
        serve(fw, master, args.verbose)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.port)


if __name__ == '__main__':
    main()
