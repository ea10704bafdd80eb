#!/usr/bin/env python3
"""Stand-in for the vehicle at the other end of the serial line: three thrusters, two lights and a
compass sensor behind a pseudo-terminal.

Usage: python3 stubs/vehicle.py COM1   (makes the link COM1 in the working directory)

It answers 'Q' with one listing packet per device, prints one line for each command it takes, and
every second sends its compass heading, which turns by the left/right thruster's speed / 10 degrees
each second. Packets: [action, deviceId, offset, length] then length data bytes; the program's
'P' and 'Q' carry only the action byte and its 'S' only the first two.
"""
import os
import select
import signal
import struct
import sys
import time
import tty

THRUSTER, LIGHT, SENSOR = b'T', b'L', b'S'
# device id: (type, number of inputs, number of outputs)
DEVICES = {1: (THRUSTER, 2, 2), 2: (THRUSTER, 2, 2), 3: (THRUSTER, 2, 2),
           4: (LIGHT, 2, 2), 5: (LIGHT, 2, 2), 6: (SENSOR, 0, 2)}
COMPASS = 6
LEFT_RIGHT = 2


def header_length(action):
    return {b'P': 1, b'Q': 1, b'S': 2}.get(action, 4)


class Vehicle:
    def __init__(self, master):
        self.master = master
        self.received = b''
        self.values = {device: 0 for device in DEVICES}
        self.heading = 0.0

    def send(self, action, device, data=b''):
        try:
            os.write(self.master, action + bytes([device, 1, len(data)]) + data)
        except BlockingIOError:
            pass  # nobody is reading the line: the packet is lost, as on a real line

    def take(self, data):
        self.received += data
        while self.received:
            action = self.received[:1]
            size = header_length(action)
            if len(self.received) < size:
                return
            length = self.received[3] if size == 4 else 0
            if len(self.received) < size + length:
                return
            packet, self.received = self.received[:size + length], self.received[size + length:]
            self.command(action, packet, packet[size:])

    def command(self, action, packet, data):
        if action == b'Q':
            say('query')
            for device, (kind, inputs, outputs) in DEVICES.items():
                os.write(self.master, b'Q' + bytes([device, 0, 3]) + kind + bytes([inputs, outputs]))
        elif action == b'P':
            say('ping')
        elif action == b'O' and len(data) == 2 and packet[1] in DEVICES:
            device = packet[1]
            kind = DEVICES[device][0]
            value = struct.unpack('<h', data)[0]
            self.values[device] = value
            index = [d for d in DEVICES if DEVICES[d][0] == kind].index(device)
            if kind == THRUSTER:
                say('thruster %d speed %d' % (index, value))
            elif kind == LIGHT:
                say('light %d power %d' % (index, value))

    def tick(self):
        self.heading = (self.heading + self.values[LEFT_RIGHT] / 10) % 360
        self.send(b'O', COMPASS, struct.pack('<H', int(self.heading) % 360))


def say(line):
    print(line, flush=True)


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else 'COM1'
    master, slave = os.openpty()
    tty.setraw(slave)
    # The vehicle keeps the slave end open too, so the program can close and connect again.
    os.set_blocking(master, False)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    say('vehicle on %s' % link)
    vehicle = Vehicle(master)
    next_tick = time.monotonic() + 1
    try:
        while True:
            ready, _, _ = select.select([master], [], [], max(0, next_tick - time.monotonic()))
            if ready:
                try:
                    vehicle.take(os.read(master, 4096))
                except (BlockingIOError, OSError):
                    pass
            if time.monotonic() >= next_tick:
                vehicle.tick()
                next_tick += 1
    except (KeyboardInterrupt, SystemExit):
        pass
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == '__main__':
    main()
